/*
 * Sorts the names in a drop's FileDrop data into a folder list and a file list of Path objects.
 * Each name is checked on disk as the object is built, and drop order is kept. A name that is
 * neither an existing folder nor an existing file is skipped, and data without a FileDrop gives
 * two empty lists. The Has properties answer from the list counts.
 */
#region NameSpaces

using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

#endregion

namespace BrateTro.WinRoboCopy.Files
{
    /// <summary>
    /// The names of a FileDrop, folders in Paths and files in Files.
    /// </summary>
    public class PathFileCollection
    {
        public PathFileCollection(DragEventArgs e)
        {
            Paths = new List<Path>();
            Files = new List<Path>();
            var names = e.Data.GetData(DataFormats.FileDrop) as string[] ?? new string[0];
            foreach (var name in names)
            {
                if (Directory.Exists(name))
                {
                    Paths.Add(new Path(name));
                }
                else if (File.Exists(name))
                {
                    Files.Add(new Path(name));
                }
            }
        }

        public List<Path> Paths { get; private set; }
        public List<Path> Files { get; private set; }

        public bool HasPaths
        {
            get { return Paths.Count > 0; }
        }

        public bool HasFiles
        {
            get { return Files.Count > 0; }
        }

        public bool HasFilesAndPaths
        {
            get { return HasPaths && HasFiles; }
        }
    }
}
