/*
 * Carries an error message and the names of the members it concerns. Both constructors are
 * private, so instances come only from the nested Factory, which passes its arguments straight
 * through. The message can be changed later, but the member names cannot.
 */
using System;
using System.Collections.Generic;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers
{
    public class ValidationResult
    {
        private string m_errorMessage;
        private readonly IEnumerable<string> m_memberNames;

        public static readonly IEnumerable<ValidationResult> Success;

        public string ErrorMessage
        {
            get => m_errorMessage;
            set => m_errorMessage = value;
        }

        public IEnumerable<string> MemberNames => m_memberNames;

        private ValidationResult(string errorMessage, IEnumerable<string> memberNames = null)
        {
            m_errorMessage = errorMessage;
            // A null list becomes an empty array, so MemberNames is never null for a result built
            // through this constructor.
            m_memberNames = memberNames ?? Array.Empty<string>();
        }

        private ValidationResult(ValidationResult validationResult)
        {
            if (validationResult == null)
            {
                throw new ArgumentNullException(nameof(validationResult));
            }

            // The copy takes the source's member-name sequence by reference, so both results
            // enumerate the same collection.
            m_errorMessage = validationResult.ErrorMessage;
            m_memberNames = validationResult.MemberNames;
        }

        public override string ToString()
        {
            // With no message, this falls back to object's ToString, which gives the type's full
            // name.
            return m_errorMessage ?? base.ToString();
        }

        public static class Factory
        {
            public static ValidationResult CreateResult(string errorMessage)
            {
                return new ValidationResult(errorMessage);
            }

            public static ValidationResult CreateResult(string errorMessage, IEnumerable<string> memberNames)
            {
                return new ValidationResult(errorMessage, memberNames);
            }

            public static ValidationResult CreateResult(ValidationResult validationResult)
            {
                return new ValidationResult(validationResult);
            }
        }
    }
}
