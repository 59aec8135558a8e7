using System.Runtime.InteropServices;

namespace ConfigurationGUI.Model
{
    /// <summary>
    /// Class for interop with windows messages.
    /// </summary>
    static class WindowMessenger
    {
        /// <summary>
        /// Base value for private message ids within one window class.
        /// </summary>
        public const int WM_USER = 0x0400;

        /// <summary>
        /// Registers a window message.
        /// </summary>
        /// <param name="lpString">The message to register.</param>
        /// <returns>int, unique message id for specified message.</returns>
        [DllImport("User32.dll")]
        public static extern int RegisterWindowMessage(string lpString);

        [DllImport("User32.dll")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);

        [DllImport("User32.dll")]
        public static extern int SendMessage(int hWnd, int Msg, int wParam, int lParam);

        [DllImport("User32.dll")]
        public static extern int SendNotifyMessage(int hWnd, int Msg, int wParam, int lParam);

        [DllImport("User32.dll")]
        public static extern int PostMessage(int hWnd, int Msg, int wParam, int lParam);

        [DllImport("User32.dll")]
        public static extern bool SetForegroundWindow(int hWnd);
    }
}
