using System;
using System.Runtime.InteropServices;

namespace JalsaVio.Utility
{
    /// <summary>
    /// Shows and hides the Windows taskbar, for the full-screen layout of small screens. Where
    /// there is no Windows shell it does nothing.
    /// </summary>
    public static class TaskBar
    {
        private const int SW_HIDE = 0;
        private const int SW_SHOW = 5;

        [DllImport("user32.dll")]
        private static extern IntPtr FindWindow(string className, string windowText);

        [DllImport("user32.dll")]
        private static extern int ShowWindow(IntPtr hwnd, int command);

        public static void Show()
        {
            SetVisible(SW_SHOW);
        }

        public static void Hide()
        {
            SetVisible(SW_HIDE);
        }

        private static void SetVisible(int command)
        {
            try
            {
                IntPtr taskBar = FindWindow("Shell_TrayWnd", "");
                if (taskBar != IntPtr.Zero)
                {
                    ShowWindow(taskBar, command);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
