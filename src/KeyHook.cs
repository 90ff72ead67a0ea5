/*
 * Blocks Alt+Enter in the Windows player through a low-level keyboard hook. Start installs the
 * hook and OnApplicationQuit removes it; the hook procedure sees key events from every program and
 * passes on all but the filtered one.
 */
using Common;
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public class KeyHook : MonoBehaviour
{
    /// <summary>
    /// Zero means no hook is installed; InstallHook does nothing while it is set, and UninstallHook
    /// clears it.
    /// </summary>
    IntPtr keyboardHook = IntPtr.Zero;
    /// <summary>
    /// Keeps the hook delegate referenced so it is not collected while Windows still calls it.
    /// </summary>
    WinApi.HookProc keyboardHookProc;

    private void Start()
    {
        if (UnityEngine.Application.platform != RuntimePlatform.WindowsPlayer)
        {
            return;
        }

        InstallHook();
    }

    private void OnApplicationQuit()
    {
        if (UnityEngine.Application.platform != RuntimePlatform.WindowsPlayer)
        {
            return;
        }

        UninstallHook();
    }

    bool InstallHook()
    {
        if (UnityEngine.Application.platform != RuntimePlatform.WindowsPlayer)
        {
            return false;
        }

        if (keyboardHook == IntPtr.Zero)
        {
            var hMainWnd = WinApi.GetCurrentWindowHandle();
            var hModule = (IntPtr)WinApi.GetWindowLong(hMainWnd, WinApi.GWL_HINSTANCE);
            keyboardHookProc = new WinApi.HookProc(MyKeyboardHookProc);
            // Thread id 0 makes the hook apply to all threads on the desktop rather than one
            // thread.
            keyboardHook = WinApi.SetWindowsHookEx(WinApi.WH_KEYBOARD_LL, keyboardHookProc, hModule, 0);
            if (keyboardHook == IntPtr.Zero)
            {
                UninstallHook();
                return false;
            }
        }

        return true;
    }

    bool UninstallHook()
    {
        if (UnityEngine.Application.platform != RuntimePlatform.WindowsPlayer)
        {
            return false;
        }

        bool ret = true;

        if (keyboardHook != IntPtr.Zero)
        {
            ret = WinApi.UnhookWindowsHookEx(keyboardHook) && ret;
            keyboardHook = IntPtr.Zero;
        }

        return ret;
    }

    /// <summary>
    /// Swallows Enter while Alt is held and this window is in front, both down and up, which stops
    /// Alt+Enter from toggling fullscreen. All other keys are passed on unchanged.
    /// </summary>
    int MyKeyboardHookProc(int nCode, int wParam, IntPtr lParam)
    {
        bool bIgnore = false;

        switch (wParam)
        {
            case WinApi.WM_KEYDOWN:
            case WinApi.WM_KEYUP:
            case WinApi.WM_SYSKEYDOWN:
            case WinApi.WM_SYSKEYUP:
                {
                    // lParam points to the key event data for these four messages; the foreground
                    // check keeps Alt+Enter working in other programs.
                    WinApi.KBDLLHOOKSTRUCT oKbdLlHookStruct = (WinApi.KBDLLHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(WinApi.KBDLLHOOKSTRUCT));
                    //禁止 Alt + Enter
                    if (oKbdLlHookStruct.VkCode == WinApi.VK_RETURN && (oKbdLlHookStruct.Flags & WinApi.LLKHF_ALTDOWN) != 0
                        && WinApi.GetForegroundWindow() == WinApi.GetCurrentWindowHandle())
                    {
                        bIgnore = true;
                        break;
                    }
                }
                break;
        }
        // A nonzero return stops the key from reaching any window; otherwise the event goes on to
        // the next hook.
        return bIgnore ? 1 : WinApi.CallNextHookEx(IntPtr.Zero, nCode, wParam, lParam);
    }
}
