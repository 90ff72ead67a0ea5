/*
 * Gives the Windows player window a custom frame and behaviour by replacing its window procedure.
 * Start finds the process's top-level window and sets its title, style, size and centred position
 * in the desktop work area. It then installs MyWindowProc in place of the old procedure, which
 * OnApplicationQuit puts back. MyWindowProc turns presses in the top strip of the Unity view into
 * caption presses, drags the window through DragWindow while mouseStatus is CAPTION, handles
 * minimise and close presses and restore sizing, and reacts to a custom message that starts a game
 * or installer process. Update watches that process while the window is hidden and shows the
 * window again when it exits.
 */
using Common;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using UnityEngine;

public class CustomWndProc : MonoBehaviour
{
    /// <summary>
    /// Extra outer size added to ClientWidth and ClientHeight when Border is true, so the framed
    /// window keeps the requested client area; with ClientWidth 1280 the window is 1286 wide.
    /// </summary>
    const int BORDER_WIDTH = 6;
    const int BORDER_HEIGHT = 28;
    public string Title;
    public int TitleHeight;
    public int SysButtonAreaWidth;//pixcel
    /// <summary>
    /// Width of the strip at the right end of the title area that WM_LBUTTONDOWN leaves to the old
    /// procedure instead of starting a drag.
    /// </summary>
    public int SYS_BUTTON_AREA_WIDTH = 512*1;//pixcel
    public bool Border;
    public int ClientWidth;
    public int ClientHeight;

    /// <summary>
    /// Stays zero unless Start runs on the Windows player; every API call in this class targets
    /// this handle.
    /// </summary>
    IntPtr hMainWnd;
    /// <summary>
    /// Procedure installed before Start; messages MyWindowProc does not handle go to it, and
    /// OnApplicationQuit writes it back.
    /// </summary>
    IntPtr oldWndProcPtr;
    IntPtr newWndProcPtr;
    /// <summary>
    /// Holds the delegate behind newWndProcPtr so the garbage collector does not reclaim it while
    /// Windows still calls through the pointer.
    /// </summary>
    WinApi.WindowProc newWndProc;
    WinApi.RECT workareaRect;
    /// <summary>
    /// Window rectangle captured at the caption press; together with lastMouseX and lastMouseY it
    /// is the fixed reference DragWindow offsets from, not the previous move.
    /// </summary>
    WinApi.RECT windowRect;
    int lastMouseX;
    int lastMouseY;
    /// <summary>
    /// Which non-client part a left press began on; set back to NULL on release.
    /// </summary>
    MouseStatus mouseStatus;

    /// <summary>
    /// Latest game or installer started by the WM_USER + 113 handler; the previous Process object
    /// is disposed before a new one is made.
    /// </summary>
    Process  gameProcess;
    bool isInstallProcess = false;
    /// <summary>
    /// Update polls gameProcess only while this is false, that is after ShowWindow(false).
    /// </summary>
    private bool m_IsShowing = true;
    private float timer;

    //mouse status
    enum MouseStatus
    {
        NULL,
        CAPTION,
        MIN,
        CLOSE
    }

    private void Start()
    {
        if (Application.platform != RuntimePlatform.WindowsPlayer)
        {
            return;
        }

        // Returns zero if no top-level window of this process is found.
        hMainWnd = WinApi.GetCurrentWindowHandle();
        UnityEngine.Debug.Log("CustomWndProc Start hMainWnd: " + hMainWnd);

        //改变窗口的标题
        WinApi.SetWindowTextW(hMainWnd, Title);

        IntPtr ptrRect = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinApi.RECT)));

        //获取桌面大小
        // The work area is the desktop minus the taskbar. It is cached in workareaRect because
        // DragWindow clamps drags against it.
        WinApi.SystemParametersInfo(WinApi.SPI_GETWORKAREA, 0, ptrRect, 0);
        workareaRect = (WinApi.RECT)(Marshal.PtrToStructure(ptrRect, typeof(WinApi.RECT)));

        UnityEngine.Debug.Log("workareaRect: " + workareaRect.Left + ", " + workareaRect.Top
            + ", " + workareaRect.Right + ", " + workareaRect.Bottom);

        //去掉窗口边框
        if (!Border)
        {
            // Overwrites the whole style value rather than adding or removing single bits.
            WinApi.SetWindowLong(hMainWnd, WinApi.GWL_STYLE, WinApi.WS_BORDER);
        }

        //设置窗口大小位置居中
        int width = ClientWidth;
        if (Border)
        {
            width += BORDER_WIDTH;
        }
        // Centres in the work area. With a 1920-wide work area and width 1280, x = (1920 - 1280) /
        // 2 = 320 from its left edge. A window wider than the work area is pinned to that edge.
        int x = (workareaRect.Right - workareaRect.Left - width) / 2;
        if (x < 0)
        {
            x = 0;
        }

        int height = ClientHeight;
        if (Border)
        {
            height += BORDER_HEIGHT;
        }
        int y = (workareaRect.Bottom - workareaRect.Top - height) / 2;
        if (y < 0)
        {
            y = 0;
        }
        // Offsets are added to the work area's top-left corner, so the window is placed clear of a
        // taskbar on the top or left.
        WinApi.SetWindowPos(hMainWnd, WinApi.HWND_TOP, workareaRect.Left + x, workareaRect.Top + y, width, height,
            WinApi.SWP_SHOWWINDOW);

        //重设消息响应
        oldWndProcPtr = (IntPtr)WinApi.GetWindowLong(hMainWnd, WinApi.GWL_WNDPROC);
        newWndProc = new WinApi.WindowProc(MyWindowProc);
        newWndProcPtr = Marshal.GetFunctionPointerForDelegate(newWndProc);
        // The pointer is cast to int to fit the 32-bit SetWindowLong import; from here every
        // message to the window reaches MyWindowProc first.
        WinApi.SetWindowLong(hMainWnd, WinApi.GWL_WNDPROC, (int)newWndProcPtr);

        Marshal.FreeHGlobal(ptrRect);
    }

    private void Update()
    {

        if (m_IsShowing)
        {
            return;
        }

        // Checks the process every half second of game time rather than every frame.
        if (Time.time - timer > 0.5f)
        {
            timer = Time.time;
            if (gameProcess != null)
            {
                if (gameProcess.HasExited)
                {
                    // Showing sets m_IsShowing, which stops further polling until the window is
                    // hidden again.
                    ShowWindow(true);

                    if(isInstallProcess)
                    {
                        // The install result is judged by whether the game now exists, not by the
                        // process exit code.
                        if(GameInvoker.IsGameExist(GameInvoker.s_CurrentGame))
                        {
                            UIMgr.GetInstance().GetUIMessageView().Show(TextConstant.UI_MSG_GAME_DOWNLOAD_FINISHED);
                        }
                        else
                        {
                            UIMgr.GetInstance().GetUIMessageView().Show(TextConstant.UI_MSG_GAME_DOWNLOAD_FAILED);
                        }
                    }
                }
            }
        }
    }

    private void OnApplicationQuit()
    {
        if (Application.platform != RuntimePlatform.WindowsPlayer)
        {
            return;
        }

        // Puts the original procedure back before the player shuts down, so Windows no longer
        // calls MyWindowProc.
        WinApi.SetWindowLong(hMainWnd, WinApi.GWL_WNDPROC, (int)oldWndProcPtr);
    }

    /// <summary>
    /// Show writes style 0 and hide writes -1, each replacing the whole style; SWP_FRAMECHANGED
    /// makes Windows apply the new style without moving or resizing, then ShowWindow changes
    /// visibility and showing also brings the window to the front.
    /// </summary>
    public void ShowWindow(bool show)
    {
        if (show)
        {
            WinApi.SetWindowLong(hMainWnd, WinApi.GWL_STYLE, 0);
            WinApi.SetWindowPos(hMainWnd, WinApi.HWND_TOP, 0, 0, 0, 0,
                WinApi.SWP_FRAMECHANGED | WinApi.SWP_NOMOVE | WinApi.SWP_NOSIZE | WinApi.SWP_SHOWWINDOW);
            WinApi.ShowWindow(hMainWnd, WinApi.SW_SHOWNORMAL);
            WinApi.SetForegroundWindow(hMainWnd);
        }
        else
        {
            WinApi.SetWindowLong(hMainWnd, WinApi.GWL_STYLE, -1);
            WinApi.SetWindowPos(hMainWnd, WinApi.HWND_TOP, 0, 0, 0, 0,
                WinApi.SWP_FRAMECHANGED | WinApi.SWP_NOMOVE | WinApi.SWP_NOSIZE | WinApi.SWP_HIDEWINDOW);
            WinApi.ShowWindow(hMainWnd, WinApi.SW_HIDE);
        }
        m_IsShowing = show; 
    }

    /// <summary>
    /// Handled messages return 0 and are not passed on unless a branch calls CallWindowProc; the
    /// default case sends everything else to oldWndProcPtr.
    /// </summary>
    int MyWindowProc(IntPtr hWnd, uint msg, uint wParam, int lParam)
    {
        switch ((int)msg)
        {
            case WinApi.WM_NCLBUTTONDOWN:
                // For minimise and close only the press is recorded; the command is sent on
                // WM_NCLBUTTONUP if the release lands on the same button.
                if (wParam == WinApi.HTMINBUTTON)
                {
                    mouseStatus = MouseStatus.MIN;
                }
                else if (wParam == WinApi.HTCLOSE)
                {
                    mouseStatus = MouseStatus.CLOSE;
                }
                else if (wParam == WinApi.HTCAPTION)
                {
                    WinApi.POINT point;
                    // Sized for a RECT, the larger struct, because the same buffer first receives
                    // the cursor POINT and then the window RECT.
                    IntPtr ptrPoint = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinApi.RECT)));
                    WinApi.GetCursorPos(ptrPoint);
                    point = (WinApi.POINT)(Marshal.PtrToStructure(ptrPoint, typeof(WinApi.POINT)));
                    // The cursor position and window rect at the moment of the press are the
                    // reference point for every later DragWindow call.
                    lastMouseX = point.X;
                    lastMouseY = point.Y;

                    WinApi.GetWindowRect(hWnd, ptrPoint);
                    windowRect = (WinApi.RECT)(Marshal.PtrToStructure(ptrPoint, typeof(WinApi.RECT)));
                    UnityEngine.Debug.Log("WM_NCLBUTTONDOWN, windowRect: " + windowRect.Left + ", " + windowRect.Top
                        + ", " + windowRect.Right + ", " + windowRect.Bottom);

                    mouseStatus = MouseStatus.CAPTION;
                    // Capture keeps mouse messages coming to this window while the cursor leaves
                    // it during the drag.
                    WinApi.SetCapture(hWnd);

                    Marshal.FreeHGlobal(ptrPoint);
                }
                break;

            case WinApi.WM_LBUTTONDOWN:
                //鼠标是否在标题栏区域里
                if (!Border)
                {
                    // Unity counts mousePosition y up from the bottom, so this is the top
                    // TitleHeight pixels; with Screen.height 720 and TitleHeight 32, y must exceed
                    // 688, and with Screen.width 1280 x must be below 1280 - 512 = 768.
                    if (UnityEngine.Input.mousePosition.y > Screen.height - TitleHeight)
                    {
                        //去掉系统按钮的区域
                        if (UnityEngine.Input.mousePosition.x < Screen.width - SYS_BUTTON_AREA_WIDTH)
                        {
                            // Posted, not sent, so the caption branch above runs after this
                            // message returns; returning 0 keeps the press from the old procedure.
                            WinApi.PostMessage(hMainWnd, WinApi.WM_NCLBUTTONDOWN, (int)WinApi.HTCAPTION,lParam);
                            return 0;
                        }
                    }
                }

                return WinApi.CallWindowProc(oldWndProcPtr, hWnd, msg, wParam, lParam);

            case WinApi.WM_MOUSEMOVE:
            case WinApi.WM_NCMOUSEMOVE:
                // Client and non-client moves both drag, since the captured cursor can be over
                // either part.
                if (mouseStatus == MouseStatus.CAPTION)
                {
                    DragWindow(hWnd);
                }
                else
                {
                    return WinApi.CallWindowProc(oldWndProcPtr, hWnd, msg, wParam, lParam);
                }
                break;

            case WinApi.WM_NCLBUTTONUP:
                // A press that moves off its button before release only clears the state without
                // sending a command.
                if (mouseStatus != MouseStatus.NULL)
                {
                    WinApi.ReleaseCapture();
                    if (mouseStatus == MouseStatus.CLOSE && wParam == WinApi.HTCLOSE)
                    {
                        WinApi.PostMessage(hWnd, WinApi.WM_SYSCOMMAND, WinApi.SC_CLOSE, 0);
                    }
                    else if (mouseStatus == MouseStatus.MIN && wParam == WinApi.HTMINBUTTON)
                    {
                        WinApi.PostMessage(hWnd, WinApi.WM_SYSCOMMAND, WinApi.SC_MINIMIZE, 0);
                    }
                    mouseStatus = MouseStatus.NULL;
                }
                break;

            case WinApi.WM_LBUTTONUP:
                // A drag begun from the client strip ends here, because its release arrives as a
                // client message.
                if (mouseStatus != MouseStatus.NULL)
                {
                    WinApi.ReleaseCapture();
                    mouseStatus = MouseStatus.NULL;
                }
                else
                {
                    return WinApi.CallWindowProc(oldWndProcPtr, hWnd, msg, wParam, lParam);
                }
                break;
            //去掉窗口默认的右键菜单
            case WinApi.WM_NCRBUTTONDOWN:
                break;

            case WinApi.WM_SIZE:
                //当窗口恢复时会调用此消息，重设窗口大小
                int nType = (int)wParam;
                // lParam packs the new client size, low 16 bits width and high 16 bits height:
                // 0x02D00500 gives 1280 and 720.
                int nWidth = lParam & 0xFFFF;
                int nHeight = lParam >> 16;
                // Type 0 is a plain resize or restore; minimise and maximise carry other values
                // and skip this branch.
                if (nType == 0)
                {
                    //窗口大小发生变化
                    if (nWidth != ClientWidth || nHeight != ClientHeight)
                    {
                        // Any size other than the configured one is forced back to ClientWidth by
                        // ClientHeight, plus the border margins when Border is true, keeping the
                        // window's current top-left corner.
                        if (!Border)
                        {
                            WinApi.SetWindowLong(hMainWnd, WinApi.GWL_STYLE, WinApi.WS_BORDER);
                        }

                        WinApi.RECT rect;
                        IntPtr ptrRect = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinApi.RECT)));
                        WinApi.GetWindowRect(hWnd, ptrRect);
                        rect = (WinApi.RECT)(Marshal.PtrToStructure(ptrRect, typeof(WinApi.RECT)));

                        var nX = rect.Left;
                        var nY = rect.Top;
                        var width = ClientWidth;
                        if (Border)
                        {
                            width += BORDER_WIDTH;
                        }
                        var height = ClientHeight;
                        if (Border)
                        {
                            height += BORDER_HEIGHT;
                        }
                        WinApi.SetWindowPos(hMainWnd, WinApi.HWND_TOP, nX, nY, width, height,
                            WinApi.SWP_SHOWWINDOW);

                        Marshal.FreeHGlobal(ptrRect);
                    }
                    // Broadcast for every type-0 size message, whether or not the size was
                    // corrected.
                    Messenger.Broadcast("MainViewTitlePanel.MessageRestore");
                }
                break;
            
            case WinApi.WM_CLOSE:
                // Not passed to the old procedure, so default close handling does not run here;
                // listeners to this event decide what happens.
                Messenger.Broadcast("MainViewTitlePanel.MessageClose");
                break;

            // Custom message whose wParam carries a result code: 1 starts the game, 3 runs the
            // downloaded installer, 0 only logs a failure.
            case WinApi.WM_USER + 113:
                DEBUG.Log_Lobby("更新完毕");
                if(wParam == 1)
                {
                    DEBUG.Log_Lobby("更新成功！启动游戏!");
                    // Minimises without calling ShowWindow(false), so m_IsShowing stays as it was
                    // and Update polls only if the window is hidden elsewhere.
                    WinApi.PostMessage(hWnd, WinApi.WM_SYSCOMMAND, WinApi.SC_MINIMIZE, 0);
                    var lobbyLocation = GameInvoker.GetLobbyRoot();
                    var currentGameName = GameInvoker.GetCurrentGame();
                    // With lobby root R and game G the path is R\G\G.bin, run from the folder
                    // R\G\.
                    var gameLocation = lobbyLocation + "\\" + currentGameName + "\\" + currentGameName + ".bin";
                    try
                    {
                        isInstallProcess = false;
                        if (gameProcess != null)
                        {
                            // Disposing releases the old Process object; it does not stop the
                            // program it started.
                            gameProcess.Dispose();
                        }
                        gameProcess = new Process();
                        ProcessStartInfo _startInfo = new ProcessStartInfo(gameLocation, (string)null);
                        _startInfo.WorkingDirectory = lobbyLocation + "\\" + currentGameName + "\\";
                        _startInfo.UseShellExecute = false;
                        gameProcess.StartInfo = _startInfo;
                        gameProcess.Start();
                    }
                    catch (Exception e)
                    {
                        DEBUG.Log_Lobby("出错原因：" + e.Message);
                    }
                }
                else if (wParam == 3)
                {
                    DEBUG.Log_Lobby("下载安装包成功！安装游戏!");
                    var lobbyLocation = GameInvoker.GetLobbyRoot();
                    var currentGameName = GameInvoker.GetCurrentGame();
                    // The installer sits beside the game folders: root R and game G give R\G.pak,
                    // run from R\.
                    var gameLocation = lobbyLocation + "\\" + currentGameName + ".pak";
                    try
                    {
                        isInstallProcess = true;
                        if (gameProcess != null)
                        {
                            gameProcess.Dispose();
                        }
                        gameProcess = new Process();
                        ProcessStartInfo _startInfo = new ProcessStartInfo(gameLocation, (string)null);
                        _startInfo.WorkingDirectory = lobbyLocation + "\\";
                        _startInfo.UseShellExecute = false;
                        gameProcess.StartInfo = _startInfo;
                        gameProcess.Start();
                    }
                    catch (Exception e)
                    {
                        DEBUG.Log_Lobby("出错原因：" + e.Message);
                    }
                }
                else if (wParam == 0)
                {
                    DEBUG.Log_Lobby("更新失败！");
                }
                else
                {
                    DEBUG.Log_Lobby("未知错误");
                }

                break;
            default:
                return WinApi.CallWindowProc(oldWndProcPtr, hWnd, msg, wParam, lParam);
        }
        return 0;
    }

    /// <summary>
    /// The new top-left is the window corner at the press plus how far the cursor has moved since.
    /// It is then clamped so at least 30 pixels of width stay inside the work area, the top stays
    /// at or below the work area top, and at least 30 pixels remain above its bottom. With a work
    /// area from 0 to 1920 and a 1280-wide window, x = -1300 becomes 30 - 1280 = -1250 and x = 1900
    /// becomes 1890.
    /// </summary>
    private void DragWindow(IntPtr hWnd)
    {
        WinApi.POINT point;
        IntPtr ptrPoint = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinApi.POINT)));

        WinApi.GetCursorPos(ptrPoint);
        point = (WinApi.POINT)(Marshal.PtrToStructure(ptrPoint, typeof(WinApi.POINT)));

        int dx = point.X - lastMouseX + windowRect.Left;
        int dy = point.Y - lastMouseY + windowRect.Top;
        int width = windowRect.Right - windowRect.Left;
        if ((dx + width) < (workareaRect.Left + 30))
        {
            dx = workareaRect.Left + 30 - width;
        }
        if (dy < workareaRect.Top)
        {
            dy = workareaRect.Top;
        }
        if ((dx + 30) > workareaRect.Right)
        {
            dx = workareaRect.Right - 30;
        }
        if ((dy + 30) > workareaRect.Bottom)
        {
            dy = workareaRect.Bottom - 30;
        }
        // SWP_NOSIZE makes the zero width and height ignored, so only the position changes.
        WinApi.SetWindowPos(hWnd, WinApi.HWND_TOP, dx, dy, 0, 0, WinApi.SWP_NOSIZE | WinApi.SWP_NOZORDER);

        Marshal.FreeHGlobal(ptrPoint);
    }
}
