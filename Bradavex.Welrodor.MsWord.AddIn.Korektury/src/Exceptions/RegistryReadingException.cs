/*
 * An exception for failed registry reads, with Exception's message and
 * message-plus-inner-exception constructors.
 */
using System;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Exceptions
{
    public class RegistryReadingException : Exception
    {
        public RegistryReadingException(string message) : base(message)
        {
        }

        public RegistryReadingException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
