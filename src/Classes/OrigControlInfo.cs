/*
 * Snapshots a control's Text, Top and Left when constructed; later changes to the control do not
 * update this copy.
 */
#region NameSpaces

using System.Windows.Forms;

#endregion

namespace BrateTro.WinRoboCopy.Classes
{
    public class OrigControlInfo
    {
        public OrigControlInfo(Control control)
        {
            Text = control.Text;
            Top = control.Top;
            Left = control.Left;
        }

        public string Text { get; set; }
        public int Top { get; set; }
        public int Left { get; set; }
    }
}
