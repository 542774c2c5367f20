/*
 * Common base for every exception type in this document, so a single catch of EEdiceException
 * handles all of them. Its constructors forward to Exception unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Exceptions
{
    public class EEdiceException : Exception
    {
        public EEdiceException()
        {
        }

        public EEdiceException(string message) : base(message)
        {
        }

        public EEdiceException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected EEdiceException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
