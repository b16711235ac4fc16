using Microsoft.UI.Xaml;
#if WINDOWS
using Microsoft.UI;
using Microsoft.UI.Windowing;
#endif

namespace NorneVex;

public static class WindowExtensions
{
    public static void SetWindowIcon(this Window window)
    {
#if WINDOWS
        var hwnd = WinRT.Interop.WindowNative.GetWindowHandle(window);
        var windowId = Win32Interop.GetWindowIdFromWindow(hwnd);
        var appWindow = AppWindow.GetFromWindowId(windowId);

        appWindow.SetIcon("Icon.ico");
#endif
    }
}
