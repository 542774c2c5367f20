/*
 * Argument checks that throw ArgumentNullException for null and ArgumentException for an empty
 * string or collection, writing the exception to the given logger first; with no logger they only
 * throw. Both emptiness checks run the null check first, so a null argument gives
 * ArgumentNullException, never ArgumentException.
 */
using System;
using System.Collections;
using NLog;

namespace Bradavex.Welrodor.TextEditingTools.Commons
{
    /// <summary>
    /// Argument checks shared by every part; a failed check is logged (when a logger is given) and thrown.
    /// </summary>
    public static class Guard
    {
        public static void ArgumentNotNull(string argumentName, object value, ILogger logger = null)
        {
            if (value != null)
                return;
            var exception = new ArgumentNullException(argumentName);
            logger?.Error(exception);
            throw exception;
        }

        public static void ArgumentNotNullOrEmpty(string argumentName, string value, ILogger logger = null)
        {
            ArgumentNotNull(argumentName, value, logger);
            // Only length zero fails here; a string of spaces passes.
            if (value.Length > 0)
                return;
            var exception = new ArgumentException("Argument nesmí být prázdný.", argumentName);
            logger?.Error(exception);
            throw exception;
        }

        public static void ArgumentNotNullOrEmpty(string argumentName, ICollection value, ILogger logger = null)
        {
            ArgumentNotNull(argumentName, value, logger);
            if (value.Count > 0)
                return;
            var exception = new ArgumentException("Kolekce nesmí být prázdná.", argumentName);
            logger?.Error(exception);
            throw exception;
        }
    }
}
