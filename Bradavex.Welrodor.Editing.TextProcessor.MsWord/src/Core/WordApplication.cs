using System;
using Microsoft.Office.Interop.Word;
using NLog;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.Managers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.TextModification;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces;
using Dialogs = Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers.Dialogs;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core
{
    /// <summary>
    /// Singleton Class for accessing Microsoft.Office.Interop.Word.Application.
    /// Contains methods which are commonly used for manipulating with current selection.
    /// </summary>
    public sealed partial class WordApplication
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        #region Private member fields ---------------------------------------------------------

        /// <summary>
        /// Set by selection-change handling and by ApplyStyle. Nothing shown ever resets it.
        /// </summary>
        private bool m_isSelectionChanged = false;

        /// <summary>
        /// Holds the single instance. Create replaces it, and Instance reads it.
        /// </summary>
        private static WordApplication _instance = null;

        #endregion

        #region Public events ---------------------------------------------------------------

        public event SelectionChanged OnSelectionChanged;

        #endregion

        #region Public Properties ---------------------------------------------------------

        /// <summary>
        ///     Get Microsoft Word Application Object
        /// </summary>
        public Application Application { get; private set; }

        /// <summary>
        ///     Invoke Selection changed event
        /// </summary>
        public void UpdateSelection()
        {
            // Raises the event for the current selection without setting the change flag.
            OnSelectionChanged?.Invoke(Application.Selection);
        }

        /// <summary>
        ///     Get Selection Object from MS Word application.
        /// </summary>
        public Selection Selection
        {
            get { return Application.Selection; }
        }

        /// <summary>
        ///     Get the instance of this object; logs an error if it has not been created yet.
        /// </summary>
        public static WordApplication Instance
        {
            get
            {
                // The missing instance is only logged, so callers receive null and must check for
                // it.
                if (_instance == null)
                {
                    var exception = new Exception("Object WordApplication Instance not created");
                    Logger.Error(exception);
                }

                return _instance;
            }
        }

        /// <summary>
        /// Get the active document 
        /// </summary>
        public Document ActiveDocument
        {
            get { return Application.ActiveDocument; }
        }

        /// <summary>
        /// Creates new WordApplication object from Microsoft.Office.Interop.Word.Application and assigns it to singleton instance of the object.
        /// </summary>
        /// <param name="application"><see cref="Microsoft.Office.Interop.Word.Application"/></param>
        public static WordApplication Create(Application application)
        {
            // A second Create call is logged but still replaces the existing instance.
            if (_instance != null)
            {
                var exception = new Exception("Object WordApplication Instance already created");
                Logger.Error(exception);
            }

            _instance = new WordApplication(application);

            return _instance;
        }

        #endregion

        #region Private  ---------------------------------------------------------------------------

        /// <summary>
        /// Occurs after selection in document is changed
        /// </summary>
        /// <param name="sel"></param>
        private void OnWindowSelectionChange(Selection sel)
        {
            // The flag is set before subscribers run, so handlers see IsSelectionChanged as true.
            m_isSelectionChanged = true;

            OnSelectionChanged?.Invoke(sel);
        }

        public bool IsSelectionChanged => m_isSelectionChanged;

        #endregion

        #region Public  ---------------------------------------------------------------------------
        #region Styling

        /// <summary>
        /// Applies style in Microsoft word document to given range.
        /// </summary>
        /// <param name="styleName">String. Defined name for existing style in document.</param>
        /// <param name="range">Selected area in document.</param>
        public void ApplyStyle(string styleName, Range range)
        {
            // An unknown style name returns silently without raising an error.
            var style = TextModification.Styling.GetStyleFromDocument(Application.ActiveDocument, styleName);
            if (style == null)
            {
                return;
            }

            var rangeInfo = RangeInfo.GetInfo(range);
            // Form-protected ranges cannot be restyled, so the user is told and nothing is
            // changed.
            if (rangeInfo.IsProtectedForForms)
            {
                Dialogs.ShowMessage("Selection is protected, cannot assign style.", null, "Apply Style", DialogType.Error);
                return;
            }

            // A character style is applied only when it differs from the range's current character
            // style.
            if (style.Type == WdStyleType.wdStyleTypeCharacter && rangeInfo.CharacterStyleName != styleName)
            {
                // A collapsed range has no characters, so the selection is widened one character
                // back to style the preceding character.
                if (rangeInfo.IsCollapsed)
                {
                    Selection.Start--;
                    Selection.set_Style(style);
                }
                else
                {
                    range.set_Style(style);
                }
            }

            if (style.Type == WdStyleType.wdStyleTypeParagraph || style.Type == WdStyleType.wdStyleTypeParagraphOnly)
            {
                // Paragraph styles are set on each paragraph separately, so one failing paragraph
                // does not stop the rest.
                foreach (Paragraph para in range.Paragraphs)
                {
                    try
                    {
                        para.Format.set_Style(style);
                    }
                    catch (Exception exception)
                    {
                        // This HRESULT is treated as a style that the document form does not
                        // allow. The user is told, and the loop continues. Other errors are
                        // rethrown.
                        if (System.Runtime.InteropServices.Marshal.GetHRForException(exception) == -2146822439)
                        {
                            Dialogs.ShowMessage("This style can not be used in this form of document", null, "Apply Style", DialogType.Error);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }

            if (style.Type == WdStyleType.wdStyleTypeCharacter && rangeInfo.IsCollapsed && rangeInfo.IsAtEndOfParagraph)
            {
                // At a paragraph end, the range is extended and selected so the character style
                // takes effect past the insertion point.
                range.End++;
                range.Select();
            }

            // If only the paragraph mark is selected, both ends move back one position so the
            // selection sits before the mark.
            if ((Selection.End - Selection.Start) == 1 && Selection.Text == "\r")
            {
                Selection.Start--;
                Selection.End--;
            }

            m_isSelectionChanged = true;


            // The event is raised with the application's selection, which may differ from the
            // range that was passed in.
            OnSelectionChanged?.Invoke(range.Document.Application.Selection);
        }

        /// <summary>
        /// Applies style in Microsoft word document to currently active document selection.
        /// </summary>
        /// <param name="styleName">String. Defined name for existing style in document.</param>
        public void ApplyStyle(string styleName)
        {
            ApplyStyle(styleName, Selection.Range);
        }

        /// <summary>
        /// Returns <see cref="RangeInfo">RangeInfo</see> based upon <see cref="Application.Selection">Application.Selection</see> 
        /// in Microsoft word document to currently active document selection.
        /// </summary>
        public RangeInfo GetSelectionRangeInfo()
        {
            return RangeInfo.GetInfo(Application.Selection.Range);
        }
        #endregion

        /// <summary>
        /// Replaces the existing predefined eEdice style template with a new one
        /// </summary>
        /// <param name="newStylesTemplate"></param>
        public void ReplaceStyleDefinitions(string newStylesTemplate)
        {
            // Extracts the embedded template to a file, copies its styles into the active
            // document, then frees the temporary resources.
            var templateManager = new TemplateManager("Bradavex.Welrodor.Editing.eEdice", $"Resources.eEdice.{newStylesTemplate}.dotx");
            templateManager.LoadResources();
            try
            {
                ActiveDocument.CopyStylesFromTemplate(templateManager.FileName);
            }
            finally
            {
                templateManager.FreeResources();
            }
        }
        #endregion
    }
}
