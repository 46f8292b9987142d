/*
 * Thin wrappers over the Win32 RegisterHotKey and UnregisterHotKey calls. RegKey passes a HotKey's
 * modifiers and key straight through, and the KeyModifiers values match the flag bits Win32
 * expects. Both return false on failure, and SetLastError lets the cause be read with
 * Marshal.GetLastWin32Error. A hotkey must be unregistered with the same window handle and id that
 * registered it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DesktopPaintor
{
    static class WinHotKey
    {
        #region Definitions

        [Flags]
        public enum KeyModifiers
        {
            None = 0,
            Alt = 1,
            Control = 2,
            Shift = 4,
            Windows = 8
        }

        #endregion

        #region Import Win32 API

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RegisterHotKey(
            IntPtr hWnd,
            int id,
            KeyModifiers fsModifiers,
            Keys vk);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnregisterHotKey(
            IntPtr hWnd,
            int id);

        #endregion
        #region Utility

        public static bool RegKey(IntPtr hWnd,int id,HotKey key)
        { return RegisterHotKey(hWnd,id,key.Modifiers,key.Key); }

        public static bool UnRegKey(IntPtr hWnd, int id)
        { return UnregisterHotKey(hWnd,id); }
        #endregion
    }
}
