/*
 * Writes validation results to an NLog logger at a chosen level. Nothing is logged when the
 * sequence is the same reference as ValidationResult.Success. Otherwise each non-null result is
 * logged as its ToString text, passed as a LogMessageGenerator so the text is built only when that
 * level is enabled.
 */
using System.Collections.Generic;
using NLog;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers;
using Bradavex.Welrodor.TextEditingTools.Commons;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Extensions
{
    public static class LoggerExtension
    {
        public static void LogValidationResults(this ILogger logger, IEnumerable<ValidationResult> validationResults, LogLevel logLevel)
        {
            Guard.ArgumentNotNull(nameof(logLevel), logLevel, logger);
            if (ReferenceEquals(validationResults, ValidationResult.Success))
            {
                return;
            }

            foreach (var validationResult in validationResults)
            {
                if (validationResult == null)
                {
                    continue;
                }

                logger.Log(logLevel, new LogMessageGenerator(validationResult.ToString));
            }
        }
    }
}
