/*
 * Lists the two view sizes, minimal and expanded.
 */
namespace BrateTro.WinRoboCopy.Classes
{
    public enum ViewType
    {
        Minimal,
        Expanded
    }
}
