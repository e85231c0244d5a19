/*
 * Holds one queued output line with its colors and bold and italic flags, as TextManager stores
 * them.
 */
#region NameSpaces

using System.Drawing;

#endregion

namespace BrateTro.WinRoboCopy.Classes
{
    public class LineDetail
    {
        public string Line { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
    }
}
