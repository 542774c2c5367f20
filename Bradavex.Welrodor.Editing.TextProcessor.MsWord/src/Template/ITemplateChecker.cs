/*
 * Asks whether a Word interop Document has a template with the given name.
 */
using Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template
{
    public interface ITemplateChecker
    {
        bool HasTemplate(Document document, string templateName);
    }
}
