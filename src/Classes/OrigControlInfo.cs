#region NameSpaces

using System.Windows.Forms;

#endregion

namespace BrateTro.WinRoboCopy.Classes
{
    public class OrigControlInfo
    {
        public OrigControlInfo(Control contol)
        {
            Text = contol.Text;
            Top = contol.Top;
            Left = contol.Left;
        }

        public string Text { get; set; }
        public int Top { get; set; }
        public int Left { get; set; }
    }
}
