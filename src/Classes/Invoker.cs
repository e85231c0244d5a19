/*
 * Runs a delegate on a control's UI thread and waits for it. It skips disposed or handle-less
 * controls and swallows the errors raised by a control that closes mid-call.
 */
#region NameSpaces

using System;
using System.Windows.Forms;

#endregion

namespace BrateTro.WinRoboCopy.Classes
{
    public static class Invoker
    {
        public static void SafeInvoke(Control control, Delegate method, params object[] args)
        {
            try
            {
                if (!control.IsDisposed && control.IsHandleCreated)
                {
                    control.Invoke(method, args);
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                // the handle went away while invoking
            }
        }
    }
}
