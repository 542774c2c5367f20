/*
 * An exception with an optional message; Inserting.Insert(FormattedText) rethrows it to its caller
 * when styling raises it.
 */
using System;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Exceptions
{
    public class SelectionProtectedException : Exception
    {
        public SelectionProtectedException()
        {
        }

        public SelectionProtectedException(string message) : base(message)
        {
        }
    }
}
