/*
 * Holds one saved copy job: its name, source and destination paths, file and exclusion text,
 * scripts for before and after the copy, and a set of flags and numeric settings. SerializeHelper
 * stores lists of these as XML through their public properties.
 */
#region NameSpaces

using System;

#endregion

namespace BrateTro.WinRoboCopy.Classes
{
    [Serializable]
    public class RoboJob
    {
        public string Name { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public string Files { get; set; }
        public string Xf { get; set; }
        public string Xd { get; set; }
        public string Other { get; set; }
        public string PreRoboCopyScript { get; set; }
        public string PostRoboCopyScript { get; set; }
        public bool S { get; set; }
        public bool E { get; set; }
        public bool V { get; set; }
        public bool Z { get; set; }
        public bool L { get; set; }
        public bool X { get; set; }

        public int R { get; set; }
        public int W { get; set; }

        public bool Xc { get; set; }
        public bool Xn { get; set; }
        public bool Xo { get; set; }
        public bool Xx { get; set; }
        public bool Xl { get; set; }

        public bool Is { get; set; }
        public bool It { get; set; }
        public bool Fft { get; set; }
        public int Mt { get; set; }

        /// <summary>
        /// Returns Name, so wherever a job is turned into text it shows by name; a job without a
        /// Name gives null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
