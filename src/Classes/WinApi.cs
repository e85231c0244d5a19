/*
 * Raises a form to the top of the window z-order through the Win32 SetWindowPos call, passing its
 * current position and size and a flag so it is not activated.
 */
#region NameSpaces

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

namespace BrateTro.WinRoboCopy.Classes
{
    public static class WinApi
    {
        private const int HwndTop = 0;
        private const int SwpNoactivate = 0x0010;

        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        public static extern IntPtr SetWindowPos(IntPtr hWnd,
            int hWndInsertAfter, int x, int y, int cx, int cy, int wFlags);

        public static void BringWindowToTop(Form form)
        {
            SetWindowPos(form.Handle, HwndTop, form.Left, form.Top,
                form.Width, form.Height, SwpNoactivate);
        }
    }
}
