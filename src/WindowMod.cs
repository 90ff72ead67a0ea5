/*
 * Makes the Windows player a borderless window, centred in the desktop work area at the size in
 * ScreenPosition, which the user can move by dragging the top 32 pixels of the Unity view. Start
 * sizes it once through SetWindowMod. Update starts a drag on a left press in that strip, then
 * every 0.1 seconds moves the window by the cursor's movement since the previous sample, and stops
 * on release. Nothing happens in fullscreen or on other platforms.
 */
using UnityEngine;
using Common;
using System;
using System.Runtime.InteropServices;

public class WindowMod : MonoBehaviour
{
    /// <summary>
    /// Width and height are inputs; x and y are overwritten by SetWindowMod with the offset inside
    /// the work area.
    /// </summary>
    public Rect ScreenPosition;
    [HideInInspector]
    public bool Dragging;

    const int TITLE_HEIGHT = 32;

    private float dragTimer;
    private int dragMouseX;
    private int dragMouseY;
    WinApi.RECT workareaRect;
    
    void Start()
    {
        if (Application.platform != RuntimePlatform.WindowsPlayer)
        {
            return;
        }

        SetWindowMod();
    }

    void Update()
    {
        if (Application.platform != RuntimePlatform.WindowsPlayer)
        {
            return;
        }
        if (Screen.fullScreen)
        {
            return;
        }

        if(Input.GetMouseButtonDown(0))
        {
            // mousePosition y counts from the bottom, so with Screen.height 720 a press counts
            // only when y exceeds 688.
            if(Input.mousePosition.y > Screen.height - TITLE_HEIGHT)
            {
                Dragging = true;
                dragTimer = Time.time;
                WinApi.POINT point;
                IntPtr ptrPoint = System.Runtime.InteropServices.Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinApi.POINT)));
                WinApi.GetCursorPos(ptrPoint);
                point = (WinApi.POINT)(System.Runtime.InteropServices.Marshal.PtrToStructure(ptrPoint, typeof(WinApi.POINT)));
                dragMouseX = point.X;
                dragMouseY = point.Y;
                Marshal.FreeHGlobal(ptrPoint);
            }
        }

        // Moves at most every 0.1 seconds; each step applies the cursor change since the last
        // step, then makes the current cursor the new reference, so 15 pixels of cursor movement
        // to the right shifts the window 15 pixels right.
        if(Dragging && Time.time - dragTimer > 0.1f)
        {
            var hMainWnd = WinApi.GetCurrentWindowHandle();
            WinApi.RECT rect;
            IntPtr ptrRect = System.Runtime.InteropServices.Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinApi.RECT)));
            // Read afresh each step, so the move starts from where the window is now.
            WinApi.GetWindowRect(hMainWnd, ptrRect);
            rect = (WinApi.RECT)(System.Runtime.InteropServices.Marshal.PtrToStructure(ptrRect, typeof(WinApi.RECT)));

            Marshal.FreeHGlobal(ptrRect);
            ptrRect = System.Runtime.InteropServices.Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinApi.POINT)));
            WinApi.GetCursorPos(ptrRect);
            WinApi.POINT point;
            point = (WinApi.POINT)(System.Runtime.InteropServices.Marshal.PtrToStructure(ptrRect, typeof(WinApi.POINT)));
            int dx = rect.Left + (point.X - dragMouseX);
            int dy = rect.Top + (point.Y - dragMouseY);
            int width = rect.Right - rect.Left;
            int height = rect.Bottom - rect.Top;
            dragMouseX = point.X;
            dragMouseY = point.Y;
            // Width and height are passed but ignored because of SWP_NOSIZE.
            WinApi.SetWindowPos(hMainWnd, WinApi.HWND_TOP,dx, dy, width, height,
            WinApi.SWP_NOSIZE | WinApi.SWP_NOZORDER);

            dragTimer = Time.time;
            Marshal.FreeHGlobal(ptrRect);
        }

        if(Input.GetMouseButtonUp(0))
        {
            if(Dragging)
            {
                Dragging = false;
            }
        }
    }

    private void SetWindowMod()
    {
        if (Application.platform != RuntimePlatform.WindowsPlayer)
        {
            return;
        }

        //获取桌面大小
        IntPtr ptrRect = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinApi.RECT)));
        WinApi.SystemParametersInfo(WinApi.SPI_GETWORKAREA, 0, ptrRect, 0);
        workareaRect = (WinApi.RECT)(Marshal.PtrToStructure(ptrRect, typeof(WinApi.RECT)));

        int screenWidth = workareaRect.Right - workareaRect.Left;
        int screenHeight = workareaRect.Bottom - workareaRect.Top;
        // Centres when the work area is larger; otherwise pins to its edge. A 1920 x 1040 work area
        // with a 1280 x 720 window gives (320, 160) from the work area's top-left corner.
        if(screenWidth > ScreenPosition.width)
        {
            ScreenPosition.x = (screenWidth - ScreenPosition.width) / 2;
        }
        else
        {
            ScreenPosition.x = 0;
        }
        if(screenHeight > ScreenPosition.height)
        {
            ScreenPosition.y = (screenHeight - ScreenPosition.height) / 2;
        }
        else
        {
            ScreenPosition.y = 0;
        }
        // Forces windowed mode before the style and position are set.
        Screen.fullScreen = false;

        // The style is replaced as a whole value, then the window is placed at the centred offset
        // inside the work area with the ScreenPosition size.
        IntPtr hMainWnd = WinApi.GetCurrentWindowHandle();
        //去掉窗口边框
        WinApi.SetWindowLong(hMainWnd, WinApi.GWL_STYLE, WinApi.WS_BORDER);
        
        //设置窗口大小位置居中
        WinApi.SetWindowPos(hMainWnd, WinApi.HWND_TOP, workareaRect.Left + (int)ScreenPosition.x, workareaRect.Top + (int)ScreenPosition.y, (int)ScreenPosition.width, (int)ScreenPosition.height,
            WinApi.SWP_SHOWWINDOW);

        Marshal.FreeHGlobal(ptrRect);
    }
}
