/*
 * An exception for failures while closing a window, with Exception's message and inner-exception
 * constructors.
 */
using System;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Exceptions
{
    public class WindowClosingException : Exception
    {
        public WindowClosingException(string message) : base(message)
        {
        }

        public WindowClosingException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
