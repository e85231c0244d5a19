/*
 * Turns an exception chain into text and writes it to the exception log. Both the extension and
 * LogException call the two-argument GetExceptionDescription. It writes the description first, if
 * that is not null or empty, then one Type, Message and StackTrace block per exception, outermost
 * first.
 */
#region NameSpaces

using System;
using System.Text;

#endregion

namespace BrateTro.WinRoboCopy.Classes
{
    public static class ExceptionHelper
    {
        private static readonly LogFile ExceptionLog = new LogFile(App.Files.ExceptionLog);

        public static string GetExceptionDescription(this Exception exception)
        {
            return GetExceptionDescription(string.Empty, exception);
        }

        public static string GetExceptionDescription(string description, Exception exception)
        {
            var sb = new StringBuilder(string.IsNullOrEmpty(description) ? string.Empty : description.TerminateLine());
            // A null exception adds no blocks, so only the description, or an empty string, comes
            // back.
            for (var ex = exception; ex != null; ex = ex.InnerException)
            {
                sb.AppendFormat("Type = {0}\r\n", ex.GetType());
                sb.AppendFormat("Message = {0}\r\n", ex.Message);
                sb.AppendFormat("StackTrace = {0}\r\n", ex.StackTrace);
            }
            return sb.ToString();
        }

        public static void LogException(string description, Exception exception)
        {
            ExceptionLog.Write(GetExceptionDescription(description, exception));
        }
    }
}
