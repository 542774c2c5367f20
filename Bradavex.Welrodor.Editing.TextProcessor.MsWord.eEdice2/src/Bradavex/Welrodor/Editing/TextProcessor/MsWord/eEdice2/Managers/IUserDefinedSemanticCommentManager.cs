/*
 * Maintains user-defined semantic comment types for a Word document. Add, Edit, Remove and Refresh
 * take the Document. Edit yields validation results, and Remove's flag chooses whether comments
 * are deleted too. Name, abbreviation and fullness checks, plus integer-id lookups, expose each
 * type's settings.
 */
using System.Collections.Generic;
using Microsoft.Office.Interop.Word;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Managers
{
    public interface  IUserDefinedSemanticCommentManager
    {
        void Add(Document document, UserDefinedSemanticCommentType userDefinedSemanticCommentType);
        IEnumerable<ValidationResult> Edit(Document document, UserDefinedSemanticCommentType userDefinedSemanticCommentType);
        bool Remove(Document document, UserDefinedSemanticCommentType userDefinedSemanticCommentType, bool deleteComments);
        void Refresh(Document document);
        bool NameExists(string name);
        bool AbbrExists(string abbr);
        bool IsFull();
        UserDefinedSemanticCommentType GetCommentType(int id);
        bool GetVisible(int id);
        string GetLabel(int id);
        string GetDescription(int id);
    }
}
