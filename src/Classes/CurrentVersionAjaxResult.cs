/*
 * Derives from AjaxResult and adds no members of its own.
 */
namespace BrateTro.WinRoboCopy.Classes
{
    public class CurrentVersionAjaxResult : AjaxResult
    {
    }
}
