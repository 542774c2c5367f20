/*
 * Exception type derived from EEdiceException, with the standard four constructors passed through
 * to the base. A catch of EEdiceException also handles it.
 */
using System;
using System.Runtime.Serialization;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Exceptions
{
    public class ShortcutsNotInitializedException : EEdiceException
    {
        public ShortcutsNotInitializedException()
        {
        }

        public ShortcutsNotInitializedException(string message) : base(message)
        {
        }

        public ShortcutsNotInitializedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected ShortcutsNotInitializedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
