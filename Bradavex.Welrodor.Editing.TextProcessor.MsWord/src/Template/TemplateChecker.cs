/*
 * Decides whether a Word document belongs to this tool by looking for any of three markers: a
 * custom property with a fixed name, a custom property whose location value contains a fixed file
 * name, or an attached template whose name contains the given text. One marker is enough.
 */
using Microsoft.Office.Interop.Word;
using NLog;
using System;
using Bradavex.Welrodor.TextEditingTools.Commons;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template
{
    /// <summary>
    /// Provides functions for checking Word templates.
    /// </summary>
    public class TemplateChecker : ITemplateChecker
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public bool HasTemplate(Document document, string templateName)
        {
            Guard.ArgumentNotNull(nameof(document), document, Logger);
            Guard.ArgumentNotNullOrEmpty(nameof(templateName), templateName, Logger);

            // Counts the markers found; only whether the count is above zero matters.
            int found = 0;

            foreach (Microsoft.Office.Core.DocumentProperty customDocumentProperty in (Microsoft.Office.Core.DocumentProperties)document.CustomDocumentProperties)
            {
                // This way we wont be restricted by locale in future
                if (customDocumentProperty.Name.Equals("NextBible", StringComparison.InvariantCultureIgnoreCase))
                {
                    found++;
                }
                else if (customDocumentProperty.Name.Equals("_AssemblyLocation", StringComparison.InvariantCultureIgnoreCase)
                    && ((customDocumentProperty.Value as string)?.Contains("eEdice.vsto") ?? false))
                {
                    // Reached only when the value is a string containing the file name, because a
                    // non-string value becomes null through the as cast.
                    found++;
                }
            }

            Microsoft.Office.Interop.Word.Template template = (Microsoft.Office.Interop.Word.Template)document.get_AttachedTemplate();
            if (template == null)
            {
                Logger.Error("Cannot get document template.");
            }

            // Contains is ordinal and case-sensitive, so a template named "Report.dotx" matches
            // "Report" but not "report"; a null template is only logged.
            if (template?.Name?.Contains(templateName) ?? false)
            {
                found++;
            }

            return (found > 0);
        }
    }
}
