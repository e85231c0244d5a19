/*
 * Wraps MessageBox.Show so that callers pass an owner and text and may leave out the rest, which
 * gives an OK box with an empty caption and no icon.
 */
#region NameSpaces

using System.Windows.Forms;

#endregion

namespace BrateTro.WinRoboCopy.Classes
{
    public static class MessageBoxEx
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption = "",
            MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None,
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }
    }
}
