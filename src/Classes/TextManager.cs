/*
 * Buffers output lines from any thread and releases them in batches. The first line added to an
 * empty batch sets a release time 250 ms ahead; Output returns null until then, and afterwards
 * hands back all queued lines and starts a fresh list. Final backdates the release time so the
 * next Output returns at once. One lock guards the list and the time together, so adding and
 * draining can happen on different threads.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Drawing;

#endregion

namespace BrateTro.WinRoboCopy.Classes
{
    public class TextManager
    {
        private List<LineDetail> _lineDetails = new List<LineDetail>();
        private DateTime? _dump;
        private readonly TimeSpan _threshold = new TimeSpan(0, 0, 0, 0, 250);
        private readonly object _lockable = new object();
        
        public void AddText(string text)
        {
            AddText(text, Color.White);
        }

        public void AddText(string text, Color backColor)
        {
            AddText(text, backColor, Color.Black);
        }

        public void AddText(string text, Color backColor, Color foreColor)
        {
            AddText(text, backColor, foreColor, false);
        }

        public void AddText(string text, Color backColor, Color foreColor,
            bool bold)
        {
            AddText(text, backColor, foreColor, bold, false);
        }

        public void AddText(string text, Color backColor, Color foreColor,
            bool bold, bool italic)
        {
            lock (_lockable)
            {
                // Later lines in the same batch keep the first line's release time, so a steady
                // stream does not keep pushing the release back.
                if (!_dump.HasValue)
                {
                    _dump = DateTime.Now.Add(_threshold);
                }

                _lineDetails.Add(
                    new LineDetail
                        {
                            Line = text,
                            BackColor = backColor,
                            ForeColor = foreColor,
                            Bold = bold,
                            Italic = italic
                        });
            }
        }

        public void Final()
        {
            lock (_lockable)
            {
                _dump = DateTime.Now.AddSeconds(-1);
            }
        }

        public LineDetail[] Output()
        {
            LineDetail[] lineDetails;
            lock (_lockable)
            {
                // With no release time set, as after a drain with nothing added since, the lifted
                // comparison is false and an empty array is returned rather than null.
                if (DateTime.Now < _dump)
                {
                    return null;
                }

                lineDetails = _lineDetails.ToArray();
                _lineDetails = new List<LineDetail>();
                _dump = null;
            }

            return lineDetails;
        }
    }
}
