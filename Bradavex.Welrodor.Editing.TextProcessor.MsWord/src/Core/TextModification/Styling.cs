/*
 * Applies named Word styles to ranges, reports which styles are active on the selection, counts
 * character styles per character, and widens the selection to the run that shares one character
 * style. Details about a range are cached in m_rangeInfo and read through GetRangeInfo, which
 * reads them again only while m_selectionIsChanged is set; the constructor, the selection-change
 * handler and the end of ApplyStyle set that flag. ApplyStyle resolves the name with
 * GetStyleFromDocument, refuses ranges protected for forms, and then applies a character style or
 * gives a paragraph style to each paragraph. GetMaxFrequency is meant to take the dictionary built
 * by CharacterStyleDistribution and pick its most frequent style.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Word;
using NLog;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Exceptions;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Extensions;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers;
using Bradavex.Welrodor.TextEditingTools.Commons;
using Exception = System.Exception;
using Dialogs = Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers.Dialogs;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.TextModification
{
    public partial class Styling
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        private readonly WordApplication m_wordApplication;
        /// <summary>
        /// Cached result of RangeInfo.GetInfo, returned by GetRangeInfo until the flag below asks
        /// for a fresh read.
        /// </summary>
        private RangeInfo m_rangeInfo;
        /// <summary>
        /// Marks m_rangeInfo as stale; it starts true so the first GetRangeInfo call reads real
        /// data.
        /// </summary>
        private bool m_selectionIsChanged;

        /// <summary>
        /// Both properties go through m_wordApplication on every access, so they always reflect the
        /// current application selection.
        /// </summary>
        private Selection Selection => Application.Selection;
        private Microsoft.Office.Interop.Word.Application Application => m_wordApplication.Application;

        public Styling(WordApplication wordApplication)
        {
            Guard.ArgumentNotNull(nameof(wordApplication), wordApplication, Logger);
            m_wordApplication = wordApplication;
            m_selectionIsChanged = true;
            RebindOnWindowSelectionChangeEventHandler();
        }

        /// <summary>
        /// Only flags the cache as stale; the range details are read again on the next GetRangeInfo
        /// call.
        /// </summary>
        private void ApplicationOnWindowSelectionChange(Selection selection)
        {
            m_selectionIsChanged = true;
        }

        public void ApplyStyle(string styleName, Range range)
        {
            Guard.ArgumentNotNullOrEmpty(nameof(styleName), styleName, Logger);
            // A null result means the lookup failed; the name is reported to the user and nothing
            // is changed.
            var oNewStyle = GetStyleFromDocument(styleName);
            if (oNewStyle == null)
            {
                var message = $"Style {styleName} not found in document.";
                Logger.Warn(message);
                Dialogs.ShowMessage(message, null, "SetStyle", DialogType.Error);
                return;
            }

            range.Calculate();
            // The return value is not used here; the call is made for its side effect of
            // refreshing m_rangeInfo, which the checks below read.
            GetRangeInfo(range);

            if (m_rangeInfo.IsProtectedForForms)
            {
                Logger.Warn("Výběr je chráněný proti změnám.");
                Dialogs.ShowMessage("Výběr je chráněný proti změnám.", null, "Nastav styl", DialogType.Error);
                throw new SelectionProtectedException();
            }

            // A character style is applied only when it differs from the current one; a collapsed
            // range gives it to the application selection, any other range gets it itself.
            if (oNewStyle.Type == WdStyleType.wdStyleTypeCharacter && m_rangeInfo.CharacterStyleName != styleName)
            {
                if (m_rangeInfo.IsCollapsed)
                {
                    ApplyStyle(Application, oNewStyle);
                }
                else
                {
                    range.set_Style(oNewStyle);
                }
            }

            if (oNewStyle.Type == WdStyleType.wdStyleTypeParagraph ||
                oNewStyle.Type == WdStyleType.wdStyleTypeParagraphOnly)
            {
                // Each paragraph is styled on its own so that a failure on one paragraph is
                // reported and the loop goes on with the next.
                foreach (Paragraph paragraph in range.Paragraphs)
                {
                    try
                    {
                        paragraph.Format.Style = oNewStyle;
                    }
                    catch (Exception e)
                    {
                        // One specific COM error code is logged as a warning without the
                        // exception; any other failure is logged as an error together with the
                        // exception. Both show the same message.
                        if (Marshal.GetHRForException(e) == -2146822439)
                        {
                            Logger.Warn("Zvolený styl nelze nastavit.");
                            Dialogs.ShowMessage("Zvolený styl nelze nastavit.", null, "Nastav styl", DialogType.Error);
                        }
                        else
                        {
                            Logger.Error(e,"Zvolený styl nelze nastavit.");
                            Dialogs.ShowMessage("Zvolený styl nelze nastavit.", null, "Nastav styl", DialogType.Error);
                        }
                    }
                }
            }

            // Formatting may have changed, so the next GetRangeInfo call reads the range again.
            // Styles that are neither character nor paragraph types reach this line without any
            // change being applied.
            m_selectionIsChanged = true;
        }

        private Microsoft.Office.Interop.Word.Style GetStyleFromDocument(string styleName)
        {
            return GetStyleFromDocument(Selection.Document, styleName);
        }

        /// <summary>
        /// Only COMException and IndexOutOfRangeException are caught; both show a message with the
        /// style name and return null. Other exceptions reach the caller.
        /// </summary>
        public static Microsoft.Office.Interop.Word.Style GetStyleFromDocument(Document document, string styleName)
        {
            Microsoft.Office.Interop.Word.Style result = null;
            try
            {
                result = document.Style(styleName);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                Dialogs.ShowMessage("Styl nebyl nalezen", new object[] { styleName }, "SetStyle", DialogType.Error);
                return result;
            }
            catch (System.IndexOutOfRangeException)
            {
                Dialogs.ShowMessage("Styl nebyl nalezen", new object[] { styleName }, "SetStyle", DialogType.Error);
                return result;
            }

            return result;
        }

        private void ApplyStyle(Microsoft.Office.Interop.Word.Application application, Microsoft.Office.Interop.Word.Style newStyle)
        {
            application.Selection.Style = newStyle;
        }

        public bool IsStyleActive(string styleName)
        {
            // Null or empty names never match, and a range protected for forms is reported as
            // inactive. The comparison is ordinal and case-sensitive, against both character and
            // paragraph style names.
            if (styleName == null) return false;
            if (styleName == string.Empty) return false;
            var rangeInfo = GetRangeInfo(Selection.Range);

            if (rangeInfo.IsProtectedForForms) return false;
            return rangeInfo.CharacterStyleName == styleName || rangeInfo.ParagraphStyleName == styleName;
        }

        public Dictionary<string, int> CharacterStyleDistribution(Range range)
        {
            // A non-null CharacterStyle means Word sees one style across the whole range; the
            // result then holds that name with a count of 1, not the character count.
            if (range.CharacterStyle != null)
            {
                Dictionary<string, int> result = new Dictionary<string, int>();
                result.Add(((Microsoft.Office.Interop.Word.Style)range.CharacterStyle).NameLocal, 1);
                return result;
            }

            // A duplicate is moved instead of the caller's range, so the range passed in keeps its
            // bounds.
            Range rangeCurrent = range.Duplicate;
            int docStart = rangeCurrent.Start;
            int docFinish = rangeCurrent.End;

            // create the dictionary
            var distribution = new Dictionary<string, int>();

            // loop through all the characters in the range
            // and determine their character style names
            for (int i = docStart; i < docFinish; i++)
            {
                rangeCurrent.Start = i;
                rangeCurrent.End = i + 1;

                string styleName = ((Microsoft.Office.Interop.Word.Style)rangeCurrent.CharacterStyle).NameLocal;
                // A missing key leaves count at 0. For characters styled A, A, B the result is {A:
                // 2, B: 1}.
                distribution.TryGetValue(styleName, out int count);
                distribution.Remove(styleName);
                distribution.Add(styleName, count + 1);
            }

            return distribution;
        }

        public KeyValuePair<string, int> GetMaxFrequency(Dictionary<string, int> distribution)
        {
            Guard.ArgumentNotNullOrEmpty(nameof(distribution), distribution, Logger);
            // Ties go to whichever entry the dictionary enumerates first. Max is evaluated again
            // for each entry the predicate tests.
            return distribution.FirstOrDefault(x => x.Value == distribution.Values.Max());
        }

        private Microsoft.Office.Interop.Word.Style GetAsStyle(dynamic style)
        {
            if (style == null) return null;
            return (Microsoft.Office.Interop.Word.Style)style;
        }

        public string GetStyleName(dynamic style)
        {
            // Returns NameLocal, the name as shown in the installed UI language.
            if (style == null) return null;
            return ((Microsoft.Office.Interop.Word.Style)style).NameLocal;
        }

        public void SelectCurrentStyle()
        {
            var r=Selection.Range;
            var currentText = r.Duplicate;
            int docFinish = r.End;
            // Inspects the last character of the selection and walks back past whitespace, but not
            // past a form feed "\f" nor the document's start.
            currentText.SetRange(docFinish - 1, docFinish);
            
            if (string.IsNullOrWhiteSpace(currentText.Text) && currentText.Text != "\f")
            {
                while (currentText.Start > 0 && string.IsNullOrWhiteSpace(currentText.Text) && currentText.Text != "\f")
                {
                    currentText.SetRange(currentText.Start - 1, currentText.End - 1);
                }
            }
            
            // The selection's own character style is preferred; when it is null, for example with
            // mixed styles, the style of the located character is used instead.
            string currentStyleName = GetStyleName(r.CharacterStyle);
            if (currentStyleName == null)
                currentStyleName = GetStyleName(currentText.CharacterStyle);
        
            int min = 0;
            int max = 0;

            if (currentText.Text != "\f")
            {
                // The one-character window steps left. A form feed or a change of style sets min
                // to the position just after that character. Reaching position 0 or a section
                // protected for forms leaves min at 0.
                while ((currentText.Start > 0) && (!currentText.Sections[1].ProtectedForForms))
                {
                    currentText.Start -= 1;
                    currentText.End -= 1;
                    if (currentText.Text == "\f")
                    {
                        min = currentText.Start + 1;
                        break;
                    }


                    if (!string.Equals(GetStyleName(currentText.CharacterStyle), currentStyleName, System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        min = currentText.Start + 1;
                        break;
                    }
                }
            }
            else
                min = currentText.Start + 1;

            // The forward scan starts again from the selection's last character, not from the
            // position found by the whitespace walk.
            currentText.SetRange(docFinish - 1, docFinish);

            while ((currentText.End < int.MaxValue) || (!currentText.Sections[1].ProtectedForForms))
            {
                int previousEnd = currentText.End;
                currentText.Start += 1;
                currentText.End += 1;
                // When the window can no longer move right, End stays the same and the run ends
                // there. Example: chars 5–9 in X, char 4 in Y, char 10 in Z, selection ending at
                // 10: the backward scan stops at [4,5] giving min 5, and the forward scan stops at
                // [10,11] giving max 10.
                if (currentText.End == previousEnd)
                {
                    max = currentText.End - 1;
                    break;
                }


                if (!string.Equals(GetStyleName(currentText.CharacterStyle), currentStyleName, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    max = currentText.End - 1;
                    break;
                }
            }

            // An empty run collapses the selection at its old end instead of selecting nothing.
            if (min.Equals(max))
                r.SetRange(docFinish, docFinish);
            else
                r.SetRange(min, max);

            r.Select();
        }
        public RangeInfo GetRangeInfo(Range range)
        {
            // While neither condition holds, the cached info is returned even if a different range
            // is passed in.
            if (m_rangeInfo == null || m_selectionIsChanged)
            {
                m_rangeInfo = RangeInfo.GetInfo(range);
            }

            return m_rangeInfo;
        }
    }
}
