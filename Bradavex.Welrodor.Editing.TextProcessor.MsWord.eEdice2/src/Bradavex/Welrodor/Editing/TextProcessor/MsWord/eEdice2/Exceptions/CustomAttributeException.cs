/*
 * Declares three exception types about custom attributes. CustomAttributeException and
 * CustomAttributeNotFoundException both derive directly from EEdiceException.
 * MultipleCustomAttributeException derives from CustomAttributeException, so a handler for
 * CustomAttributeException also catches the multiple case but not the not-found case. Each type
 * forwards the usual four constructors to its base, the protected one serving serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Exceptions
{
    public class CustomAttributeException : EEdiceException
    {
        public CustomAttributeException()
        {
        }

        public CustomAttributeException(string message) : base(message)
        {
        }

        public CustomAttributeException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected CustomAttributeException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// Catching CustomAttributeException does not catch this type; it is a sibling under
    /// EEdiceException.
    /// </summary>
    public class CustomAttributeNotFoundException : EEdiceException
    {
        public CustomAttributeNotFoundException()
        {
        }

        public CustomAttributeNotFoundException(string message) : base(message)
        {
        }

        public CustomAttributeNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected CustomAttributeNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// Caught by handlers for CustomAttributeException as well as by handlers for EEdiceException.
    /// </summary>
    public class MultipleCustomAttributeException : CustomAttributeException
    {
        public MultipleCustomAttributeException()
        {
        }

        public MultipleCustomAttributeException(string message) : base(message)
        {
        }

        public MultipleCustomAttributeException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected MultipleCustomAttributeException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
