/*
 * Declares an exception whose only constructor passes a message to Exception.
 */
#region NameSpaces

using System;

#endregion

namespace BrateTro.WinRoboCopy.Classes
{
    public class InvalidLineException : Exception
    {
        public InvalidLineException(string message) : base(message)
        {
        }
    }
}
