/*
 * Exception type derived from EEdiceException, with the standard constructors passed through to
 * the base. It can be caught on its own or together with the others through EEdiceException.
 */
using System;
using System.Runtime.Serialization;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Exceptions
{
    public class ShortcutsAlreadyInitializedException : EEdiceException
    {
        public ShortcutsAlreadyInitializedException()
        {
        }

        public ShortcutsAlreadyInitializedException(string message) : base(message)
        {
        }

        public ShortcutsAlreadyInitializedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected ShortcutsAlreadyInitializedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
