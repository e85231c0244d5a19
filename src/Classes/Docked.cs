/*
 * Lists whether a window is undocked or docked right or left.
 */
namespace BrateTro.WinRoboCopy.Classes
{
    public enum Docked
    {
        Not,
        Right,
        Left
    }
}
