/*
 * An exception type with an optional message and no state beyond the base Exception.
 */
using System;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Exceptions
{
    public class AlreadySetException : Exception
    {
        public AlreadySetException()
        {
        }

        public AlreadySetException(string message) : base(message)
        {
        }
    }
}
