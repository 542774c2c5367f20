/*
 * Lets an object report its checks as a sequence of ValidationResult values from the Helpers
 * namespace.
 */
using System.Collections.Generic;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces
{
    public interface IValidatableObject
    {
        IEnumerable<ValidationResult> Validate();
    }
}
