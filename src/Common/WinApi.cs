using System.Collections;
using System;
using System.Runtime.InteropServices;

namespace Common
{
	/// <summary>
	/// P/Invoke declarations, Win32 constants and a helper that finds this process's top-level
	/// window.
	/// </summary>
	public class WinApi
	{

		//Define API functions. 
	    //------------------------------------------------------------------------------------------------------------
		// (CallWindowProc) The argument was:
		// [In] Pointer to the previous window procedure. If this value is obtained by calling the GetWindowLong 
		// function with the GWL_WNDPROC index, it is actually either the address of a window procedure 
		// or a special internal value meaningful only to CallWindowProc.
		// ------------------------------------------------------------------------------------------------------------
		[DllImport("user32.dll")]public static extern int CallWindowProc(
			IntPtr lpPrevWndFunc, 
			IntPtr hWnd, uint msg, 
			uint wParam, 
			int lParam);
		
		//--------------------------------------------------------------------
		// (CallNextHookEx) The argument was:
		// hhk [in] Handle to the current hook. 
		// This parameter is ignored.
		// --------------------------------------------------------------------
		[DllImport("user32.dll")]public static extern int CallNextHookEx(
			IntPtr hhk, 
		    int nCode, 
			int wParam, 
			IntPtr lParam);
		
		[DllImport("user32.dll")]public static extern int DefWindowProc(
			IntPtr hWnd, 
			uint msg, 
			uint wParam, 
			int lParam);

		//--------------------------------------------------------------------
		// (EnumWindows) The argument was:
		// lpEnumFunc [in] Pointer to an application-defined callback function. 
		// For more information, see the EnumWindowsProc callback function.
		//--------------------------------------------------------------------
		[DllImport("user32.dll",SetLastError=true)]public static extern bool EnumWindows(
			EnumWindowsProc lpEnumFunc, 
			uint lParam);

		[DllImport("user32.dll")]public static extern bool FlashWindow(
			IntPtr hWnd, 
			int bInvert);

		[DllImport("user32.dll")]public static extern IntPtr GetActiveWindow();

		//--------------------------------------------------------------------
		// (ShowWindow) The argument was:
		// hWnd [in] Handle to the window. 
		//--------------------------------------------------------------------
		[DllImport("user32.dll")]public static extern IntPtr ShowWindow(
			IntPtr hWnd, 
			int nCmdShow);
	
		//--------------------------------------------------------------------
		// (SetForegroundWindow) The argument was:
		// hWnd [in] Handle to the window 
		//--------------------------------------------------------------------
		[DllImport("user32.dll")]public static extern bool SetForegroundWindow(
			IntPtr hWnd);
	
		//--------------------------------------------------------------------
		// (GetClientRect) The argument was:
		// lpRect  [out] Pointer to a RECT structure that receives the client coordinates.
		// The left and top members are zero. The right and bottom members contain the window width and height.
		//--------------------------------------------------------------------
		[DllImport("user32.dll")]public static extern long GetClientRect(
			IntPtr hWnd, 
			IntPtr lpRect);

		//--------------------------------------------------------------------
		// (GetCursorPos) The argument was:
		// point [out] lpPoint
		//--------------------------------------------------------------------
		[DllImport("user32.dll")]public static extern long GetCursorPos(
			IntPtr point);	
		
		[DllImport("user32.dll")]public static extern IntPtr GetForegroundWindow();

		//--------------------------------------------------------------------
		// (GetParent) The argument was:
		//  hWnd [in] Handle to the child window. 
		//--------------------------------------------------------------------
		[DllImport("user32.dll", SetLastError=true)]public static extern IntPtr GetParent(
			IntPtr hWnd);

		//--------------------------------------------------------------------
		// (GetSystemMetrics) The argument was:
		// nIndex [in] System metric or configuration setting to retrieve. 
		// This parameter can be one of the following values. 
		//--------------------------------------------------------------------
		[DllImport("user32.dll")]public static extern int GetSystemMetrics(
			int nIndex);

		//--------------------------------------------------------------------
		// (GetWindowLong) The argument was:
		// hWnd [in] Handle to the window and, indirectly, 
		// the class to which the window belongs.
		// nIndex [in] Specifies the zero-based offset to the value to be retrieved. 
		//--------------------------------------------------------------------
		[DllImport("user32.dll")]public static extern int GetWindowLong(
			IntPtr hWnd, 
			int nIndex);

		//--------------------------------------------------------------------
		// (GetWindowRect) The argument was:
		// hWnd [in] Handle to the window.  
		// lpRect [out]  Pointer to a RECT structure that receives the screen coordinates of the upper-left and lower-right corners of the window.
		//--------------------------------------------------------------------
		[DllImport("user32.dll")]public static extern long GetWindowRect(
			IntPtr hWnd, 
			IntPtr lpRect);

		//--------------------------------------------------------------------
		// (GetWindowThreadProcessId) The argument was:
		// hWnd [in] Handle to the window. 
		// lpdwProcessId [out] Pointer to a variable that receives the process identifier. 
		// If this parameter is not NULL, GetWindowThreadProcessId copies the identifier
		// of the process to the variable; otherwise, it does not. 
		//--------------------------------------------------------------------
		[DllImport("user32.dll")]public static extern uint GetWindowThreadProcessId(
			IntPtr hWnd, 
			ref uint lpdwProcessId);
	
		[DllImport("user32.dll")]public static extern bool IsWindow(
			IntPtr hWnd	);

		//--------------------------------------------------------------------
		// (PostMessage) The argument was:
		// hWnd [in] Handle to the window whose window procedure is to receive the message. 
		//--------------------------------------------------------------------
		[DllImport("user32.dll")]public static extern bool PostMessage(
			IntPtr hWnd, 
			uint msg, 
			int wParam, 
			int lParam);

		//--------------------------------------------------------------------
		// (PostQuitMessage) The argument was:
		// nExitCode [in] Application exit code. This value is used as the wParam parameter of the WM_QUIT message. 
		//--------------------------------------------------------------------
		[DllImport("user32.dll")]public static extern void PostQuitMessage(
			int nExitCode);
	
		[DllImport("user32.dll")]public static extern bool ReleaseCapture();

		//--------------------------------------------------------------------
		// (SendMessage) The argument was:
		// hWnd [in] Handle to the window whose window procedure will receive the message.
		//--------------------------------------------------------------------
		[DllImport("user32.dll")]public static extern int SendMessage(
			IntPtr hWnd, 
			int msg, 
			int wParam, 
			int lParam);			
				
		[DllImport("user32.dll")]public static extern IntPtr SetCapture(
			IntPtr hWnd);

		//--------------------------------------------------------------------
		// (SetWindowsHookEx) The argument was:
		// idHook.....
		// lpfn [in] Pointer to the hook procedure. 
		// hMod [in] Handle to the DLL containing the hook procedure pointed to by the lpfn parameter.
		//--------------------------------------------------------------------
		[DllImport("user32.dll")]public static extern IntPtr SetWindowsHookEx(
			int idHook,
			HookProc lpfn, 
			IntPtr hMod, 
			int dwThreadId);

		/// <summary>
		/// dwNewLong is a 32-bit LONG, as in user32. The value at GWL_WNDPROC is a function pointer,
		/// which is why callers cast IntPtr to int.
		/// </summary>
		[DllImport("user32.dll")]public static extern int SetWindowLong(
			IntPtr hWnd, 
			int nIndex, 
			int dwNewLong);

		[DllImport("user32.dll", EntryPoint="GetWindowLong")]public static extern int SetWindowLong(
			IntPtr hWnd, 
			int nIndex);

		[DllImport("user32.dll")]public static extern long SetWindowPos(
			IntPtr hWnd, 
			int hWndInsertAfter, 
			int x, 
			int y, 
			int cx, 
			int cy, 
			uint uFlags);
	        
		[DllImport("user32.dll", EntryPoint="SetWindowTextW", CharSet=CharSet.Unicode)]public static extern bool SetWindowTextW(
			IntPtr hWnd, 
			string title);

		[DllImport("user32.dll")]public static extern bool SystemParametersInfo(
			uint uiAction, 
			int uiParam, 
			IntPtr pvParam, 
			uint fWinIni);		

		[DllImport("shell32.dll", EntryPoint="SHGetSpecialFolderPath", CharSet=CharSet.Unicode)]public static extern bool SHGetSpecialFolderPathW(
			IntPtr hwndOwner, 
			[Out] byte[] strPath, 
			int nFolder, 
			int fCreate);

		//--------------------------------------------------------------------
		// (UnhookWindowsHookEx) The argument was:
		// hhk [in] Handle to the hook to be removed. This parameter is a hook handle obtained by a previous call to SetWindowsHookEx.
		//--------------------------------------------------------------------
		[DllImport("user32.dll")]public static extern bool UnhookWindowsHookEx(
			IntPtr hhk);

		//---------------------------------------------------------------
		//kernel32 library functions
		//---------------------------------------------------------------
		[DllImport("kernel32.dll", EntryPoint="SetLastError")]
		public static extern void SetLastError(
			uint dwErrCode);

		/// <summary>
		/// The constants below carry their Win32 values and must match the headers exactly, since
		/// they go straight to user32.
		/// </summary>
		public const long WS_CLIPSIBLINGS = 0x04000000L;
		public const long WS_EX_APPWINDOW = 0x00040000L;
		public const long WS_OVERLAPPED = 0x00000000L;
		public const long WS_VISIBLE = 0x10000000L;

		//Define constants and API structures.
		public const uint HTCAPTION=2;
		public const int CSIDL_DESKTOPDIRECTORY = 0x0010;
		public const uint HTMINBUTTON=8;
		public const uint HTCLOSE=20;
		public const int HWND_TOP=0;
		public const int KF_ALTDOWN = 8192;
		public const int LLKHF_ALTDOWN = 0x00000020;
		public const int SC_CLOSE    =  0xF060;
		public const int SC_MAXIMIZE  = 0xF030;
		public const int SC_MINIMIZE   = 0xF020;
		public const int SC_NEXTWINDOW   = 0xF040;
		public const int SC_PREVWINDOW    = 0xF050;
		public const int SM_CXSCREEN = 0;
		public const int SM_CYSCREEN = 1;
		public const int SPI_GETWORKAREA = 48;
		public const uint SWP_NOSIZE = 0x0001;
		public const uint SWP_NOMOVE = 0x0002;
		public const uint SWP_NOZORDER = 0x0004;
		public const uint SWP_FRAMECHANGED = 0x0020;
		public const uint SWP_SHOWWINDOW = 0x0040;
		public const uint SWP_HIDEWINDOW = 0x0080;
		public const int WM_SIZE  = 5;
		public const int WM_CLOSE = 16;
		public const int WM_MOUSEMOVE = 512;
		public const int WM_LBUTTONDOWN = 513;
		public const int WM_LBUTTONUP = 514;
		public const int WM_NCMOUSEMOVE = 160;
		public const int WM_NCLBUTTONDOWN = 161;
		public const int WM_NCLBUTTONUP = 162;
		public const int WM_NCLBUTTONDBLCLK = 163;
		public const int WM_NCRBUTTONDOWN = 164;
		public const int WM_NCRBUTTONUP = 165;
		public const int WM_NCRBUTTONDBLCLK = 166;
		public const int WM_NCMBUTTONDOWN = 167;
		public const int WM_NCMBUTTONUP = 168;
		public const int WM_INITMENU = 278;
		public const int WM_SYSCOMMAND = 274;
		public const int WM_KEYDOWN = 256;
		public const int WM_KEYUP = 257;
		public const int WM_SYSKEYDOWN = 0x0104;
		public const int WM_SYSKEYUP = 0x0105;
		/// <summary>
		/// WM_USER is the start of the range for private messages; the updater's message is WM_USER
		/// + 113.
		/// </summary>
		public const int WM_USER = 0x0400;
		public const int WH_KEYBOARD_LL = 13;
		public const int WS_BORDER=1;
		public const int GWL_WNDPROC = -4;
		public const int GWL_HINSTANCE = -6;
		public const int GWL_STYLE = -16;
		public const int VK_RETURN = 13;
		public const int SW_HIDE = 0;
		public const int SW_MINIMIZE = 6;
		public const int SW_RESTORE = 9;
		public const int SW_SHOWNORMAL = 1;

		/// <summary>
		/// Pack=1 with Int32 fields gives the same layout as the native POINT and RECT, with no
		/// padding.
		/// </summary>
		[Serializable]  
		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct POINT 
		{  
			public Int32 X; 
			public Int32 Y; 
		} 
		[Serializable]
		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct KBDLLHOOKSTRUCT 
		{
			/// <summary>
			/// Read from the pointer a low-level keyboard hook receives. Flags carries
			/// LLKHF_ALTDOWN when Alt is held.
			/// </summary>
			public int      VkCode; 
			public int      ScanCode;
			public int      Flags;
			public int      Time;
			public int      DwExtraInfo;
		}
		[Serializable]
		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct RECT
		{
			public Int32 Left;
			public Int32 Top;
			public Int32 Right;
			public Int32 Bottom;
		}
		public delegate bool EnumWindowsProc (
			IntPtr hwnd, 
			uint lParam //我也不清楚为什么要uint类型的参数，但回调函数用的是unsigned int
			);
		public delegate int HookProc ( 
			int nCode , 
			int wParam, 
			IntPtr lParam
			);
		public delegate int WindowProc (
			IntPtr hwnd, 
			uint uMsg, 
			uint wParam, 
			int lParam
			);

		/// <summary>
		/// Maps a process id to its main window handle, so later lookups can skip EnumWindows while
		/// the cached handle is still a window.
		/// </summary>
		private static Hashtable processWnd = new Hashtable();

		/// <summary>
		/// 获取当前的窗口句柄
		/// </summary>
		/// <returns>非零值：当前进程的窗口句柄</returns>
		public static IntPtr GetCurrentWindowHandle()
		{
			IntPtr ptrWnd = (IntPtr)0; //声明一个结构，记录当前进程的句柄

			uint uiPid = (uint)System.Diagnostics.Process.GetCurrentProcess().Id; //获取当前进程的id

			object cachedWnd=processWnd[uiPid];//尝试从缓存中获取当前进程的主窗口句柄

			if ( cachedWnd != null)
			{     //如果缓存中有句柄，那么取出来，看看句柄是否有效。
				ptrWnd = (IntPtr)cachedWnd;
				// A cached handle is used only if IsWindow still accepts it; otherwise the search
				// runs again.
				if (ptrWnd != (IntPtr)0 && WinApi.IsWindow(ptrWnd))
					return ptrWnd; //如果句柄有效，直接在这里返回。
				ptrWnd = (IntPtr)0; //如果句柄无效，将ptrWnd结构中的句柄成员赋为零值以示无效
			} // 继续查找

			// The process id travels through lParam so the callback can compare it with each
			// window's owner.
			bool ifEnumFinished = EnumWindows(new EnumWindowsProc(MyEnumWindowsProc), uiPid); //枚举所有的顶层窗口，查找属于这个进程的主窗口句柄

			//循环是自动结束的，如果EnumWindows的返回值为false，一般是发生了异常，此时需要检查GetLastWin32Error的值
			//如果GetLastWin32Error的值为0，那么回调函数就是因为找到了窗口句柄而退出的，找到的窗口句柄就缓存在processWnd中
			if (!ifEnumFinished && Marshal.GetLastWin32Error() == 0) 
			{
				cachedWnd=processWnd[uiPid];
				if ( cachedWnd != null )
					ptrWnd = (IntPtr)cachedWnd;
			}
			// Returns zero when no top-level window of this process was found.
			return ptrWnd;
		}

		/// <summary>
		/// 回调函数。代码中凡是要查找进程主窗口句柄的地方，都会调用这个委托函数
		/// </summary>
		/// <param name="hwnd"></param>
		/// <param name="lParam"></param>
		/// <returns>真，或者假</returns>
		private static bool MyEnumWindowsProc(IntPtr hwnd, uint lParam)
		{
			//凡是顶层窗口，都要调用这个委托函数
			if (GetParent(hwnd) == (IntPtr)0) 
			{     //只统计桌面上的主窗口。桌面主窗口没有父窗口
				uint windowPid = 0;
				GetWindowThreadProcessId(hwnd,ref windowPid); //查看桌面主窗口是否属于当前进程
				//如果当前顶层窗口的进程ID与参数指定的进程ID相同
				if (windowPid == lParam) 
				{     //如果桌面主窗口属于当前进程
					// Stores the match, then clears the last error before returning false.
					// Returning false stops the enumeration and makes EnumWindows return false,
					// and the zeroed error tells the caller this was a match rather than a
					// failure.
					processWnd[windowPid] = hwnd;
					SetLastError(0);
					return false;   //回调函数返回假值，其目的是停止枚举前台的其他任何窗口。 
				}
			}
			return true; //继续执行。
		}
	}
}
