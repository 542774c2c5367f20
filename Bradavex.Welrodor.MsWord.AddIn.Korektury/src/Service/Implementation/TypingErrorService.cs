/*
 * Collects Word's spelling-error ranges from the main text and, when asked, from every footnote.
 * It then folds them into a dictionary keyed by the range text, adding a start/end occurrence for
 * each range. The progress bar is prepared with the total number of ranges, advanced once per
 * range and finished at the end. With no errors it is prepared with 0, finished at once, and the
 * result is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Model;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.UserControl.Util;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.ViewModel;
using Bradavex.Welrodor.TextEditingTools.Commons;
using Microsoft.Office.Interop.Word;
using NLog;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Service.Implementation
{
    /// <summary>
    /// Reads the spelling errors Word finds in the document (and in the footnotes when
    /// asked) and groups them by word, case-insensitively unless the options say otherwise; the
    /// first form found names the group.
    /// </summary>
    public class TypingErrorService : ITypingErrorService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public ICollection<TypingError> GetTypingErrors(Document document, TypingErrorViewModel options,
            IProgressBarEnabled progressBar)
        {
            Guard.ArgumentNotNull(nameof(document), document, Logger);
            Guard.ArgumentNotNull(nameof(options), options, Logger);
            Guard.ArgumentNotNull(nameof(progressBar), progressBar, Logger);
            // Marks the document as not yet checked, so Word checks its spelling again.
            if (options.ResetSpellingChecked)
                document.SpellingChecked = false;
            // The main text comes first, then the footnotes in collection order, so the first form
            // found is taken from the main text.
            var ranges = new List<Range> { document.Content };
            if (options.IncludeFootnotes)
                ranges.AddRange(document.Footnotes.Cast<Footnote>().Select(footnote => footnote.Range));
            // Collected into a list first, so the total is known before the progress bar is
            // prepared.
            var spellingErrors = ranges.SelectMany(range => range.SpellingErrors.Cast<Range>()).ToList();
            Logger.Info(string.Format("{0} misspelled words found in {1}.", spellingErrors.Count, document.Name));

            progressBar.PrepareProgressBar(spellingErrors.Count);
            // Example: with the ignore-case comparer, "Teh" followed by "teh" gives one group
            // named "Teh" with two occurrences; with the case-sensitive one they form two groups.
            var comparer = options.CaseSensitive ? StringComparer.CurrentCulture : StringComparer.CurrentCultureIgnoreCase;
            var typingErrors = new Dictionary<string, TypingError>(comparer);
            for (var i = 0; i < spellingErrors.Count; i++)
            {
                var range = spellingErrors[i];
                if (!typingErrors.TryGetValue(range.Text, out var typingError))
                {
                    // Ids follow the order in which each word is first found: 1, 2, 3 and so on.
                    typingError = new TypingError(typingErrors.Count + 1, range.Text);
                    typingErrors.Add(range.Text, typingError);
                }
                typingError.Occurences.Add(new Occurence(range.Start, range.End));
                // Reports i + 1, so after the last range the value equals the maximum given to
                // PrepareProgressBar.
                progressBar.UpdateProgressBar(i + 1);
            }
            progressBar.FinishProgressBar();
            return typingErrors.Values.ToList();
        }
    }
}
