using System.Collections.Generic;
using System.Xml.Serialization;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel
{
    /// <summary>
    /// User-defined semantic comment type stored in the document. Its comments have its
    /// abbreviation as both Author and Initial.
    /// </summary>
    [XmlType("UserDefinedSemanticCommentType")]
    public class UserDefinedSemanticCommentType : CustomSemanticCommentType, IValidatableObject
    {
        /// <summary>
        /// Max abbreviation length, as the MaxLength of its field in the type definition.
        /// </summary>
        public const int MaxAbbrLength = 9;

        /// <summary>
        /// Returns <see cref="ValidationResult.Success"/> (null) if the type is valid; the type
        /// manager compares the result with it by reference.
        /// </summary>
        public IEnumerable<ValidationResult> Validate()
        {
            var results = new List<ValidationResult>();

            if (string.IsNullOrWhiteSpace(Id))
            {
                results.Add(ValidationResult.Factory.CreateResult("Typ sémantického komentáře nemá identifikátor.", new[] { nameof(Id) }));
            }

            if (string.IsNullOrWhiteSpace(Name))
            {
                results.Add(ValidationResult.Factory.CreateResult("Název typu sémantického komentáře je prázdný.", new[] { nameof(Name) }));
            }

            if (string.IsNullOrWhiteSpace(Abbr))
            {
                results.Add(ValidationResult.Factory.CreateResult("Zkratka typu sémantického komentáře je prázdná.", new[] { nameof(Abbr) }));
            }
            else if (Abbr.Trim(' ').Length > MaxAbbrLength)
            {
                results.Add(ValidationResult.Factory.CreateResult($"Zkratka typu sémantického komentáře je delší než {MaxAbbrLength} znaků.", new[] { nameof(Abbr) }));
            }

            return results.Count == 0 ? ValidationResult.Success : results;
        }
    }
}
