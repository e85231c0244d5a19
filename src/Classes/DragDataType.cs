/*
 * Lists the kinds of dragged data told apart, including unsupported.
 */
namespace BrateTro.WinRoboCopy.Classes
{
    public enum DragDataType
    {
        Unsupported,
        Path,
        File,
        FilesAndPaths,
        Url,
        IdList
    }
}
