/*
 * Splits a path into parts once, in the constructor. A part that does not apply stays an empty
 * string, and so does every part for null or blank input.
 */
#region NameSpaces

using System.IO;

#endregion

namespace BrateTro.WinRoboCopy.Files
{
    /// <summary>
    /// The parts of a folder or file path; for a file, FullPath is its folder and FileName its name.
    /// </summary>
    public class Path
    {
        public Path(string path)
        {
            path = (path ?? string.Empty).Trim();
            if (path.Length == 0)
            {
                return;
            }
            // Only an existing file is split off; a path to a missing file is read as a folder.
            if (File.Exists(path))
            {
                FileName = System.IO.Path.GetFileName(path);
                path = System.IO.Path.GetDirectoryName(path);
            }
            var root = System.IO.Path.GetPathRoot(path);
            // The separator stays only on a bare root: "C:\Data\" gives FullPath "C:\Data",
            // ParentPath "C:\" and FolderName "Data", while "C:\" stays whole with the other two
            // empty.
            FullPath = path.Length > root.Length ? path.TrimEnd('\\', '/') : path;
            Root = root;
            ParentPath = System.IO.Path.GetDirectoryName(FullPath) ?? string.Empty;
            FolderName = System.IO.Path.GetFileName(FullPath);
        }

        public string FullPath { get; private set; } = string.Empty;
        public string Root { get; private set; } = string.Empty;
        public string ParentPath { get; private set; } = string.Empty;
        public string FolderName { get; private set; } = string.Empty;
        public string FileName { get; private set; } = string.Empty;
    }
}
