namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon
{
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.Word;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows;
    using System.Xml.Linq;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.AppDialogs;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Contexts;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Exceptions;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Extensions;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms.ShortCuts;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Managers;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Models;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.NewManagers;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Properties;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Providers;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Repositories;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.SemanticComments;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Interfaces;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.TextModification;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Exceptions;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.NewManagers;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.ResourceReaders;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.UI.Ribbon;
    using Bradavex.Welrodor.Editing.TextProcessor.MsWord.VsTools;
    using Bradavex.Welrodor.TextEditingTools.Commons;
    using Bradavex.Welrodor.TextEditingTools.Commons.WindowsRegistry;
    using Dialogs = Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers.Dialogs;
    using PaginationFormatKnihy = Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani.FormatKnihy;
    using PaginationHelper = Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani.Stranka;

    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class TemplateRibbon : IBibleImplementationContract,
            Microsoft.Office.Core.IRibbonExtensibility,
            IDisposable,
            IPaginationImplementationContract,
            IVerseImplementationContract,
            IInsertingImplementationContract
    {
        /// <summary>
        /// Holds the bitmap LoadImage_CallbackImplementation last read. The callback fields in this
        /// class follow one pattern: the public callback runs its implementation, the
        /// implementation writes the field, and the callback returns the field. A few callbacks
        /// skip the implementation step and return a field that other code sets, such as the
        /// selection-change handler. Dispose disposes only this bitmap, not earlier ones that this
        /// field has replaced.
        /// </summary>
        private System.Drawing.Bitmap m_loadImageCallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private string m_getMenuContentValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private bool m_getParagraphStyleButtonPressedValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private bool m_getCharacterStyleButtonPressedValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private bool m_toggleButtonCheckingGetPressedValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private string m_editBoxGetTextCallbackValue = DEFAULT_PAGINATION_VALUE;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private string m_popupOdstavceMenuOnGetLabelCallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private string m_popupZnakyMenuOnGetLabelCallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private string m_showCommentsViewGetLabelCallbackValue = "---";

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private bool m_showCommentsViewGetEnabledCallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private bool m_showCommentsViewGetPressedCallbackValue;

        /// <summary>
        /// private field with return value of this callback
        /// </summary>
        private bool m_automaticAdjustmentsActionsPaneToggleButtonGetPressedCallbackValue;

        /// <summary>
        /// private field with return value of this callback
        /// </summary>
        private bool m_checkingActionsPaneToggleButtonGetPressedCallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private int m_getItemCountCallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private string m_getItemIdCallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private string m_getItemLabelCallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private string m_getItemScreentipCallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private string m_getItemSupertipCallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private string m_getSelectedItemIdCallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private string m_semanticCommentsHighlightInTextGetLabelCallbackValue = "---";

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private bool m_semanticCommentsHighlightInTextGetPressedCallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private bool m_semanticCommentsHighlightInTextGetEnabledCallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        public bool SemanticCommentsSettingsGetPressedCallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private bool m_reloadSemanticCommentsTextsGetEnabledCallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private bool m_semanticCommentsCommentsSettingsGetEnabledCallbackValue;

        /// <summary>
        /// private field with return value of this callback
        /// </summary>
        private bool m_buttonInsertCommentsOverviewGetEnabledCallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        public bool ButtonDeleteLockedSemanticCommenGetEnabledCallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        public bool ElektronickaEdiceTabGetVisibleCallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private bool m_znackovaniGetVisibleCallbackValue = true;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private string m_setStylesVisibilityGetLabelCallbackValue = "Zobrazit všechny styly";

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private string m_paragraphStyleGetScreentipCallbackValue = string.Empty;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private string m_characterStyleGetScreentipCallbackValue = string.Empty;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private string m_toolsGetScreentipCallbackValue = string.Empty;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private string m_paginaceNabidkaDropdownGetSelectedItemIdCallbackValue = DEFAULT_PAGINATION_SELECTED_ID;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private string m_customCommentGetLabelCallbackValue = string.Empty;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private string m_customCommentGetDescriptionCallbackValue = string.Empty;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private bool m_customCommentGetVisibleCallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private string m_buttonNewSemanticCommentTypeGetSupertipCallbackValue = string.Empty;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private bool m_buttonNewSemanticCommentTypeGetEnabledCallbackValue = true;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        public bool InsertPaginationGetEnabled_CallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        public bool ButtonInsertBibleGetEnabled_CallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        public bool ButtonInsertVersGetEnabled_CallbackValue;

        /// <summary>
        /// Contains callback return value.
        /// </summary>
        private System.Drawing.Bitmap m_znackovaniMenuGetShowImageCallbackValue;

        /// <summary>
        /// The logger instance for logging in this class.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Reads the image resource files.
        /// </summary>
        private readonly ImageResourceReader m_imageResourceReader = new ImageResourceReader();

        /// <summary>
        /// The non printing views
        /// </summary>
        private readonly List<NonPrintingView> m_nonPrintingViews = new List<NonPrintingView>(8);

        /// <summary>
        /// The bible structure.
        /// </summary>
        private BibleStructure m_bibleStructure;

        /// <summary>
        ///     The actual bible book.
        /// </summary>
        private BibleStructureItem m_bible;

        /// <summary>
        /// Name of the custom document property that holds the next Bible position as three
        /// zero-based indexes joined by '|', in book|chapter|verse order. SaveNextBibleNumber
        /// writes it and LoadNextBibleNumber parses it back.
        /// </summary>
        private const string NEXT_BIBLE_PROPERTY_NAME = "NextBible";

        /// <summary>
        /// Control ids of the three Bible dropdowns. The item callbacks switch on these values, so
        /// they must match the ids in the ribbon XML exactly. Invalidating one of them makes Office
        /// ask again for its item count, ids and labels.
        /// </summary>
        public const string BibleBookDropdown = "BibleBookDropDown";
        /// <summary>
        /// Its item list depends on the book currently held in m_bible, so it is invalidated
        /// whenever the book changes.
        /// </summary>
        public const string BibleChapterDropdown = "BibleChapterDropDown";
        /// <summary>
        /// Its item list depends on both the current book and the current chapter. For a book
        /// without chapters it shows one synthetic item.
        /// </summary>
        public const string BibleVerseDropdown = "BibleVerseDropDown";

        /// <summary>
        /// format for load image from resource.
        /// </summary>
        private const string IMAGE_NAME_FORMAT = "Bradavex.Welrodor.Editing.eEdice.Resources.{0}.png";

        /// <summary>
        /// Reference path for image reader.
        /// </summary>
        private const string ASSEMBLY_STRING = "Bradavex.Welrodor.Editing.eEdice";

        /// <summary>
        /// Selected text.
        /// </summary>
        private Selection m_selection;

        /// <summary>
        /// The last inserted user defined semantic comment.
        /// </summary>
        public ISemanticCommentItem LastCommentItem;

        /// <summary>
        /// Semantic comments settings form. ShowSemanticCommentsSettings creates a new one only
        /// when there is none or the current one is not visible, so at most one visible instance
        /// exists. Dispose disposes the last one created.
        /// </summary>
        private System.Windows.Forms.Form m_semanticCommentSettingsForm;

        #region Constant

        /// <summary>
        /// Id of the task-pane toggle button that should appear pressed. The two pressed callbacks
        /// for the action pane buttons compare their own control id with this value.
        /// </summary>
        private string m_visibleTaskPane;

        /// <summary>
        /// Next verse number to insert, starting at DEFAULT_VERSE_NUMBER. DecrementVerseNumber
        /// never takes it below 1 and IncrementVerseNumber stops at int.MaxValue. The edit box can
        /// still set zero or a negative value, which InsertVerseNumber then refuses with a warning.
        /// </summary>
        private int m_verseNumber = DEFAULT_VERSE_NUMBER;

        /// <summary>
        /// Embedded resource name of the ribbon XML that DynamicRibbon reads. GetCustomUI returns
        /// whatever DynamicRibbon builds from it.
        /// </summary>
        private const string RIBBON_XML_SOURCE_DYNAMIC = "Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Resources.TemplateRibbonDynamic.xml";
        /// <summary>
        /// Assembly name and the three resource names below are passed together to
        /// ResourceManager.Factory.Create, both in CreateDefaultManagers and in the fallback inside
        /// ResetBibleNumberToDefault, so both places load the same style, comment-item and Bible
        /// metadata.
        /// </summary>
        private const string RESOURCE_ASSEMBLY_NAME_E_EDICE = "Bradavex.Welrodor.Editing.eEdice";
        private const string E_EDICE_RESOURCES_STYLES_NAME = "Resources.eEdice.resources.styles.xml";
        private const string E_EDICE_RESOURCES_SEMANTIC_COMMENT_ITEMS_NAME = "Resources.eEdice.resources.semantic-comment-items.xml";
        /// <summary>
        /// The Bible books metadata supplies BibleStructure, which holds the books, chapters and
        /// verses that the dropdowns list and the counters index into.
        /// </summary>
        private const string E_EDICE_BIBLE_BOOKS_METADATA_NAME = "Resources.eEdice.bible.books.metadata.xml";
        /// <summary>
        /// Created in the constructor and never replaced, so the ribbon XML source and the styles
        /// provider built over it stay fixed for the lifetime of the object.
        /// </summary>
        private readonly DynamicRibbon m_dynamicRibbon;

        #endregion

        #region Manager and objects

        /// <summary>
        /// The provider used for string resources (e.g. path to keyboard short cuts settings)
        /// </summary>
        private IStringResourceProvider m_stringResourceProvider;

        /// <summary>
        /// Wraps m_dynamicRibbon. RibbonVisibilityManager receives it so that visibility changes
        /// can be related to the styles defined in the ribbon.
        /// </summary>
        private IRibbonStylesProvider m_ribbonStylesProvider;

        /// <summary>
        /// Loads keyboard commands and turns shortcuts on and off. Modal settings and update
        /// windows switch shortcuts off while they are open, so keystrokes typed in the window do
        /// not fire document commands. Screentip callbacks read command bindings from it.
        /// </summary>
        private IShortcutManager m_shortcutManager;

        /// <summary>
        /// Translates a trigger key into the label printed on a Czech keyboard. The screentip
        /// callbacks use it to build shortcut hints.
        /// </summary>
        private IKeyMap m_keyMap;

        /// <summary>
        /// Bound to one document when it is created. ReloadSettingsManager rebinds it to another
        /// document. Both SetData overloads write through its CustomSettingsManager and call
        /// SaveData.
        /// </summary>
        private SettingsManager m_settingsManager;

        /// <summary>
        /// Gives access to style name mapping (UI name to Word name and back), semantic comment
        /// items and Bible metadata. It is null until AttachApplication or
        /// ResetBibleNumberToDefault creates it.
        /// </summary>
        private ResourceManager m_resourceManager;

        /// <summary>
        /// Manager of user-defined semantic comment types, created with a capacity of 10. The
        /// custom comment callbacks parse their control Tag as an integer index into it. Some
        /// callbacks check it for null and some do not.
        /// </summary>
        public UserDefinedSemanticCommentManager UserDefinedSemanticCommentManager;

        /// <summary>
        /// Decides whether a ribbon element is hidden; ZnackovaniGetVisible asks it by control id.
        /// </summary>
        private IRibbonVisibilityManager m_ribbonVisibilityManager;

        /// <summary>
        /// These three repositories are built from registry-provided URIs in
        /// CreateDefaultRepositories and disposed in Dispose.
        /// </summary>
        private IViewEntryRepository m_viewEntryRepository;
        private ICommandRepository m_commandRepository;
        /// <summary>
        /// Source of the static texts. The dedication menu lists the ids that start with
        /// "dedication_", and InsertDedication reads the paragraphs of one text by id.
        /// </summary>
        private IStaticTextsRepository m_staticTextsRepository;

        /// <summary>
        /// Cached XML of the dedications dynamic menu. It is built on the first request and reused
        /// while it is not empty.
        /// </summary>
        private string m_dedicationsMenuXml = "";
        /// <summary>
        /// The window fields are kept so Dispose can close any window that is still open when the
        /// add-in shuts down.
        /// </summary>
        private System.Windows.Window m_checkForUpdateWindow;
        private System.Windows.Window m_backgroundCheckForUpdateWindow;
        private System.Windows.Window m_addInSettingsWindow;
        private System.Windows.Window m_aboutWindow;
        /// <summary>
        /// Refreshed by the selection-change handler. Pagination, Bible and verse insertion return
        /// at once when it is true.
        /// </summary>
        private bool m_currentSelectionIsProtected;
        /// <summary>
        /// State of the master toggle for non-printing marks. It is false at start, so
        /// DoDefaultActions hides every tracked mark when the add-in attaches.
        /// </summary>
        private bool m_showNonPrintingView;

        #endregion Manager and objects

        /// <summary>
        /// Raw Word application object, set in AttachApplication. CurrentSelection and the tab
        /// visibility check read from it.
        /// </summary>
        internal Microsoft.Office.Interop.Word.Application CurrentApplication { get; private set; }

        /// <summary>
        /// Wrapper created in AttachApplication. Most document access and the selection-changed
        /// event go through it.
        /// </summary>
        public Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.WordApplication WordApplication { get; private set; }

        /// <summary>
        /// Set in Ribbon_Load. Any callback that calls Invalidate or InvalidateControl before the
        /// ribbon has loaded would find it null.
        /// </summary>
        internal Microsoft.Office.Core.IRibbonUI RibbonUI { get; private set; }

        #region Style Callbacks

        /// <summary>
        /// provide image for imageMso or imageName attributes on customUI
        /// </summary>
        /// <param name="imageId">customUI's name</param>
        /// <returns>bitmap</returns>
        public System.Drawing.Bitmap LoadImage_Callback(string imageId)
        {
            LoadImage_CallbackImplementation(imageId);
            return m_loadImageCallbackValue;
        }

        /// <summary>
        /// Set selected word as character style.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="pressed">if set to <see langword="true" /> style is pressed.</param>
        public void SetCharacterStyle_Callback(Microsoft.Office.Core.IRibbonControl control, bool pressed)
        {
            // The pressed flag is ignored. A toggle applies the style named by the control Tag
            // whether it is being pressed or released.
            SetCharacterStyle_CallbackImplementation(control, pressed);
        }

        /// <summary>
        /// Set selected word as character style.
        /// </summary>
        /// <param name="control">The control.</param>
        public void SetCharacterButtonStyle_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            SetCharacterButtonStyle_CallbackImplementation(control);
        }

        /// <summary>
        /// Set selected paragraph as paragraph style.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="pressed">if set to <c>true</c> [pressed].</param>
        public void SetParagraphStyle_Callback(Microsoft.Office.Core.IRibbonControl control, bool pressed)
        {
            // As with the character variant, the pressed flag is ignored and the Tag names the
            // paragraph style.
            SetParagraphStyle_CallbackImplementation(control, pressed);
        }

        /// <summary>
        /// Set selected paragraph as paragraph style.
        /// </summary>
        /// <param name="control">The control.</param>
        public void SetParagraphButtonStyle_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            SetParagraphButtonStyle_CallbackImplementation(control);
        }
        #endregion Style Callbacks

        public TemplateRibbon()
        {
            // GetCallingAssembly returns the assembly of the code that calls this constructor.
            // DynamicRibbon looks up the ribbon XML resource in that assembly, so the caller must
            // be the assembly that embeds it.
            m_dynamicRibbon = new DynamicRibbon(new TextResourceReader(), RIBBON_XML_SOURCE_DYNAMIC, System.Reflection.Assembly.GetCallingAssembly());
        }

        #region Callbacks

        public void InsertNote_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            InsertNote_CallbackImplementation(control);
        }

        public void InsertEmendation_Callback(IRibbonControl control)
        {
            InsertEmendation_CallbackImplementation();
        }

        public void InsertRelators_Callback(IRibbonControl control)
        {
            InsertRelators_CallbackImplementation();
        }

        public string GetDedicationsMenu_Callback(IRibbonControl control)
        {
            GetDedicationsMenu_CallbackImplementation(control);
            // The implementation fills the cache only while it is empty, so after the first call
            // this returns the same menu XML.
            return m_dedicationsMenuXml;
        }

        public void InsertDedication_Callback(IRibbonControl control)
        {
            InsertDedication_CallbackImplementation(control);
        }

        public void InsertPagination_Callback(IRibbonControl control)
        {
            InsertPagination_CallbackImplementation(control);
        }

        public void InsertEquivalentDelimiter_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            InsertEquivalentDelimiter_CallbackImplementation(control);
        }

        public void InsertCharacter_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            InsertCharacter_CallbackImplementation(control);
        }

        public void InsertSpecialCharacter_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            InsertSpecialCharacter_CallbackImplementation(control);
        }

        public void ButtonInsertBible_Callback(IRibbonControl control)
        {
            ButtonInsertBible_CallbackImplementation();
        }

        public void SelectCurrentStyleButton_Callback(IRibbonControl control)
        {
            SelectCurrentStyleButton_CallbackImplementation(control);
        }

        public string GetMenuContent(Microsoft.Office.Core.IRibbonControl control)
        {
            // Returns the stored field directly without an implementation step.
            return m_getMenuContentValue;
        }

        public bool GetParagraphStyleButtonPressed(Microsoft.Office.Core.IRibbonControl control)
        {
            GetParagraphStyleButtonPressedImplementation(control);
            // Pressed means the current paragraph style equals the control Tag. The exact
            // comparison is done in the implementation.
            return m_getParagraphStyleButtonPressedValue;
        }

        public bool GetCharacterStyleButtonPressed(Microsoft.Office.Core.IRibbonControl control)
        {
            GetCharacterStyleButtonPressedImplementation(control);
            return m_getCharacterStyleButtonPressedValue;
        }

        public bool ToggleButtonCheckingGetPressed(Microsoft.Office.Core.IRibbonControl control)
        {
            // Returns the stored field directly. No implementation step recomputes it here.
            return m_toggleButtonCheckingGetPressedValue;
        }

        public string EditBoxGetText_Callback(IRibbonControl control)
        {
            EditBoxGetText_CallbackImplementation(control);
            // For the pagination box with no page yet, the implementation also creates the default
            // page as a side effect.
            return m_editBoxGetTextCallbackValue;
        }

        public string PopupOdstavceMenuOnGetLabel_Callback(IRibbonControl control)
        {
            PopupOdstavceMenuOnGetLabel_CallbackImplementation(control);
            return m_popupOdstavceMenuOnGetLabelCallbackValue;
        }

        public string PopupZnakyMenuOnGetLabel_Callback(IRibbonControl control)
        {
            PopupZnakyMenuOnGetLabel_CallbackImplementation(control);
            return m_popupZnakyMenuOnGetLabelCallbackValue;
        }

        public void SemanticCommentDefaultButtonOnAction_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            SemanticCommentDefaultButtonOnAction_CallbackImplementation(control);
        }

        public void ButtonInsertSemanticComment_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            ButtonInsertSemanticComment_CallbackImplementation(control);
        }

        public void ButtonInsertCommentsOverview_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            ButtonInsertCommentsOverview_CallbackImplementation(control);
        }

        public string ShowCommentsViewGetLabel_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            ShowCommentsViewGetLabel_CallbackImplementation(control);
            return m_showCommentsViewGetLabelCallbackValue;
        }

        public bool ShowCommentsViewGetEnabled_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            ShowCommentsViewGetEnabled_CallbackImplementation(control);
            return m_showCommentsViewGetEnabledCallbackValue;
        }

        public bool ShowCommentsViewGetPressed_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            ShowCommentsViewGetPressed_CallbackImplementation(control);
            return m_showCommentsViewGetPressedCallbackValue;
        }

        public void ShowCommentsView_Callback(IRibbonControl control, bool pressed)
        {
            ShowCommentsView_CallbackImplementation(control, pressed);
        }

        public bool AutomaticAdjustmentsActionsPaneToggleButtonGetPressed_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            AutomaticAdjustmentsActionsPaneToggleButtonGetPressed_CallbackImplementation(control);
            return m_automaticAdjustmentsActionsPaneToggleButtonGetPressedCallbackValue;
        }

        public bool CheckingActionsPaneToggleButtonGetPressed_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            CheckingActionsPaneToggleButtonGetPressed_CallbackImplementation(control);
            return m_checkingActionsPaneToggleButtonGetPressedCallbackValue;
        }

        public void ButtonAdvancedSearch_Callback(Microsoft.Office.Core.IRibbonControl control)
        { }

        public void ChangeSettings_Callback(IRibbonControl control)
        {
            ChangeSettings_CallbackImplementation(control);
        }

        public void ChangeVisibilityOnAction_Callback(Microsoft.Office.Core.IRibbonControl control, bool pressed)
        {
            ChangeVisibilityOnAction_CallbackImplementation(control, pressed);
        }

        public void ZobrazeniZnakuViditelnost_Callback(Microsoft.Office.Core.IRibbonControl control, bool pressed)
        {
            ZobrazeniZnakuViditelnost_CallbackImplementation(control, pressed);
        }

        public void SetStylesVisibility_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            SetStylesVisibility_CallbackImplementation(control);
        }

        public void SetStylesVisibilityToggle_Callback(Microsoft.Office.Core.IRibbonControl control, bool pressed)
        {
            // Same as the button variant: the pressed flag is ignored and the Tag selects the
            // style mode.
            SetStylesVisibility_CallbackImplementation(control);
        }

        public string SetStylesVisibilityOnGetLabel_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            // Returns the current style mode label without recomputing it.
            return m_setStylesVisibilityGetLabelCallbackValue;
        }

        public void AboutApplication_Callback(IRibbonControl control)
        {
            AboutApplication_CallbackImplementation(control);
        }

        public void CheckForUpdate_Callback(IRibbonControl control)
        {
            CheckForUpdate_CallbackImplementation(control);
        }

        public int GetItemCount_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            GetItemCount_CallbackImplementation(control);
            return m_getItemCountCallbackValue;
        }

        public string SemanticCommentsHighlightInTextGetLabel_Callback(IRibbonControl control)
        {
            SemanticCommentsHighlightInTextGetLabel_CallbackImplementation(control);
            return m_semanticCommentsHighlightInTextGetLabelCallbackValue;
        }

        public string GetItemID_Callback(Microsoft.Office.Core.IRibbonControl control, int index)
        {
            GetItemID_CallbackImplementation(control, index);
            return m_getItemIdCallbackValue;
        }

        public string GetItemLabel_Callback(Microsoft.Office.Core.IRibbonControl control, int index)
        {
            GetItemLabel_CallbackImplementation(control, index);
            return m_getItemLabelCallbackValue;
        }

        public string GetItemScreentip_Callback(Microsoft.Office.Core.IRibbonControl control, int index)
        {
            GetItemScreentip_CallbackImplementation(control, index);
            return m_getItemScreentipCallbackValue;
        }

        public string GetItemSupertip_Callback(Microsoft.Office.Core.IRibbonControl control, int index)
        {
            GetItemSupertip_CallbackImplementation(control, index);
            return m_getItemSupertipCallbackValue;
        }

        public string GetSelectedItemID_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            GetSelectedItemID_CallbackImplementation(control);
            return m_getSelectedItemIdCallbackValue;
        }

        public void DropDownOnAction_Callback(Microsoft.Office.Core.IRibbonControl control, string selectedId, int selectedIndex)
        {
            DropDownOnAction_CallbackImplementation(control, selectedId, selectedIndex);
        }

        public void EditBoxOnChange_Callback(Microsoft.Office.Core.IRibbonControl control, string text)
        {
            EditBoxOnChange_CallbackImplementation(control, text);
        }

        public void SemanticCommentsHighlightInText_Callback(IRibbonControl control, bool pressed)
        {
            SemanticCommentsHighlightInText_CallbackImplementation(control, pressed);
        }

        public bool SemanticCommentsHighlightInTextGetPressed_Callback(IRibbonControl control)
        {
            // No implementation step: the field is flipped only by
            // SemanticCommentsHighlightInText_CallbackImplementation.
            return m_semanticCommentsHighlightInTextGetPressedCallbackValue;
        }

        public void ShowSemanticCommentsSettings_Callback(IRibbonControl control, bool pressed)
        {
            ShowSemanticCommentsSettings_CallbackImplementation(control, pressed);
        }

        public bool SemanticCommentsHighlightInTextGetEnabled_Callback(IRibbonControl control)
        {
            SemanticCommentsHighlightInTextGetEnabled_CallbackImplementation(control);
            return m_semanticCommentsHighlightInTextGetEnabledCallbackValue;
        }

        public bool SemanticCommentsSettingsGetPressed_Callback(IRibbonControl control)
        {
            SemanticCommentsSettingsGetPressed_CallbackImplementation(control);
            // The implementation always sets the field to false, so this button never shows as
            // pressed.
            return SemanticCommentsSettingsGetPressedCallbackValue;
        }

        public void ReloadSemanticCommentsTexts_Callback(IRibbonControl control)
        {
            ReloadSemanticCommentsTexts_CallbackImplementation(control);
        }

        public void SemanticCommentsOwnComments_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            SemanticCommentsOwnComments_CallbackImplementation(control);
        }

        /// <summary>
        /// Callback for onAction attribute editBoxButtonNewSemanticCommentType
        /// </summary>
        /// <param name="control">Button</param>
        public void ButtonNewSemanticCommentType_Callback(IRibbonControl control)
        {
            ButtonNewSemanticCommentType_CallbackImplementation(control);
        }

        public bool ReloadSemanticCommentsTextsGetEnabled_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            ReloadSemanticCommentsTextsGetEnabled_CallbackImplementation(control);
            return m_reloadSemanticCommentsTextsGetEnabledCallbackValue;
        }

        public bool SemanticCommentsCommentsSettingsGetEnabled_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            SemanticCommentsCommentsSettingsGetEnabled_CallbackImplementation(control);
            return m_semanticCommentsCommentsSettingsGetEnabledCallbackValue;
        }

        public bool ButtonInsertCommentsOverviewGetEnabled_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            ButtonInsertCommentsOverviewGetEnabled_CallbackImplementation(control);
            return m_buttonInsertCommentsOverviewGetEnabledCallbackValue;
        }

        public void SubtractPagination1_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            SubtractPagination1_CallbackImplementation(control);
        }

        public void AddPagination1_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            AddPagination1_CallbackImplementation(control);
        }

        public void SubtractVers1_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            SubtractVers1_CallbackImplementation(control);
        }

        public void AddVers1_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            AddVers1_CallbackImplementation(control);
        }

        public void ButtonInsertVers_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            ButtonInsertVers_CallbackImplementation();
        }

        public bool ZnackovaniGetVisible_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            ZnackovaniGetVisible_CallbackImplementation(control);
            return m_znackovaniGetVisibleCallbackValue;
        }

        public bool ButtonDeleteLockedSemanticCommenGetEnabled_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            // Set by WordApplication_OnSelectionChanged: true when the selection range contains at
            // least one comment.
            return ButtonDeleteLockedSemanticCommenGetEnabledCallbackValue;
        }

        public void ButtonDeleteLockedSemanticComment_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            ButtonDeleteLockedSemanticComment_CallbackImplementation(control);
        }

        public void InsertSimpleSnippet_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            InsertSimpleSnippet_CallbackImplementation(control);
        }

        public void GenerateSemanticCommentsDocument_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            GenerateSemanticCommentsDocument_CallbackImplementation(control);
        }

        public string SetStylesVisibilityGetLabel_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            SetStylesVisibilityGetLabel_CallbackImplementation(control);
            return m_setStylesVisibilityGetLabelCallbackValue;
        }

        public bool GetStylesVisibilityButtonPressed(Microsoft.Office.Core.IRibbonControl control)
        {
            // Pressed whenever the stored label is not the "full" mode label, that is, after any
            // of the other three tags (imprinted, hidden or spellchecking) was chosen.
            return m_setStylesVisibilityGetLabelCallbackValue != "Zobrazit všechny styly";
        }

        public string ParagraphStyleGetScreentip_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            ParagraphStyleGetScreentip_CallbackImplementation(control);
            return m_paragraphStyleGetScreentipCallbackValue;
        }

        public string CharacterStyleGetScreentip_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            CharacterStyleGetScreentip_CallbackImplementation(control);
            // CharacterStyleGetScreentip_CallbackImplementation writes its text into
            // m_paragraphStyleGetScreentipCallbackValue, so that field is what this callback
            // returns.
            return m_paragraphStyleGetScreentipCallbackValue;
        }

        public string ToolsGetScreentip_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            ToolsGetScreentip_CallbackImplementation(control);
            return m_toolsGetScreentipCallbackValue;
        }

        public string PaginaceNabidkaDropdownGetSelectedItemID_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            PaginaceNabidkaDropdownGetSelectedItemID_CallbackImplementation(control);
            return m_paginaceNabidkaDropdownGetSelectedItemIdCallbackValue;
        }

        public bool ElektronickaEdiceTabGetVisible_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            ElektronickaEdiceTabGetVisible_CallbackImplementation(control);
            // The implementation recomputes the value from the active document's template on every
            // call.
            return ElektronickaEdiceTabGetVisibleCallbackValue;
        }

        public string CustomCommentGetLabel_Callback(IRibbonControl control)
        {
            CustomCommentGetLabel_CallbackImplementation(control);
            return m_customCommentGetLabelCallbackValue;
        }

        public string CustomCommentGetDescription_Callback(IRibbonControl control)
        {
            CustomCommentGetDescription_CallbackImplementation(control);
            return m_customCommentGetDescriptionCallbackValue;
        }

        public void CustomComment_Callback(IRibbonControl control)
        {
            CustomComment_CallbackImplementation(control);
        }

        public bool CustomCommentGetVisible_Callback(IRibbonControl control)
        {
            CustomCommentGetVisible_CallbackImplementation(control);
            return m_customCommentGetVisibleCallbackValue;
        }

        public string ButtonNewSemanticCommentTypeGetSupertip_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            ButtonNewSemanticCommentTypeGetSupertip_CallbackImplementation(control);
            return m_buttonNewSemanticCommentTypeGetSupertipCallbackValue;
        }

        public bool ButtonNewSemanticCommentTypeGetEnabled_Callback(IRibbonControl control)
        {
            ButtonNewSemanticCommentTypeGetEnabled_CallbackImplementation(control);
            return m_buttonNewSemanticCommentTypeGetEnabledCallbackValue;
        }

        public bool InsertPaginationGetEnabled_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            InsertPaginationGetEnabled_CallbackImplementation(control);
            // The implementation leaves the field unchanged. The value comes from the
            // selection-change handler, which sets it to the inverse of the protected flag.
            return InsertPaginationGetEnabled_CallbackValue;
        }

        public bool ButtonInsertBibleGetEnabled_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            ButtonInsertBibleGetEnabled_CallbackImplementation(control);
            // Set only by the selection-change handler, like the pagination flag.
            return ButtonInsertBibleGetEnabled_CallbackValue;
        }

        public bool ButtonInsertVersGetEnabled_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            ButtonInsertVersGetEnabled_CallbackImplementation(control);
            // Set only by the selection-change handler, like the pagination flag.
            return ButtonInsertVersGetEnabled_CallbackValue;
        }

        public Bitmap ZnackovaniMenuGetShowImage_Callback(Microsoft.Office.Core.IRibbonControl control)
        {
            ZnackovaniMenuGetShowImage_CallbackImplementation(control);
            // Returns a check mark bitmap when the current paragraph style is one of the styles
            // listed in the Tag, and null otherwise.
            return m_znackovaniMenuGetShowImageCallbackValue;
        }

        #endregion Callbacks

        #region Callback implementations

        private void LoadImage_CallbackImplementation(string imageId)
        {
            string resourceName = string.Format(IMAGE_NAME_FORMAT, imageId);
            // ReflectionOnlyLoad loads the named assembly by its display name on each call, and
            // the image reader extracts the PNG from that assembly's resources.
            m_loadImageCallbackValue = m_imageResourceReader.Read(resourceName, System.Reflection.Assembly.ReflectionOnlyLoad(ASSEMBLY_STRING));
        }

        private void SetCharacterStyle_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control, bool pressed)
        {
            SetCharacterStyle(control.Tag);
        }

        private void SetCharacterButtonStyle_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            SetCharacterStyle(control.Tag);
        }

        private void SetParagraphStyle_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control, bool pressed)
        {
            SetParagraphStyle(control.Tag);
        }

        private void SetParagraphButtonStyle_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            SetParagraphStyle(control.Tag);
        }

        private void InsertNote_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // The custom undo record groups every Word change made by InsertNote into one undo
            // step. It must be ended after the insertion, or later edits would join the same step.
            UndoRecord undo = WordApplication.Application.UndoRecord;
            undo.StartCustomRecord("Vložení poznámky");
            InsertNote(control.Tag);
            undo.EndCustomRecord();
        }

        private void InsertEmendation_CallbackImplementation()
        {
            UndoRecord undo = WordApplication.Application.UndoRecord;
            undo.StartCustomRecord("Vložení textu pramene");
            InsertEmendation();
            undo.EndCustomRecord();
        }

        private void InsertRelators_CallbackImplementation()
        {
            InsertRelators();
        }

        private void InsertDedication_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            InsertDedication(control.Tag);
        }

        /// <summary>
        /// Inserting into a protected selection is refused before any undo record is opened, so no
        /// empty undo step is left behind.
        /// </summary>
        private void InsertPagination_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            if (m_currentSelectionIsProtected)
                return;

            UndoRecord undo = WordApplication.Application.UndoRecord;
            undo.StartCustomRecord(Resources.CustomRecord_InsertPagination);
            // When insertion succeeds the counter moves to the next page. When it fails (no page,
            // page not above zero, start of document or protected range) the counter is reset to
            // the default Folio page.
            if (InsertPaginationNumber())
            {
                IncrementPaginationNumber();
            }
            else
            {
                ResetPaginationNumberToDefault();
            }
            // SetData writes the page to the settings manager and SaveNextPaginationNumber writes
            // it to the NextPagination document property. Both run inside the undo record.
            SetData(m_pageNumber);
            SaveNextPaginationNumber(WordApplication.ActiveDocument);
            undo.EndCustomRecord();
            // The two style menus and the pagination edit box are invalidated so their labels and
            // the next page text are re-read.
            RibbonUI.InvalidateControl("ZnackovaniOdstavceBoxMain");
            RibbonUI.InvalidateControl("ZnackovaniZnakyBoxMain");
            RibbonUI.InvalidateControl("PaginaceCislo");
        }

        private void InsertEquivalentDelimiter_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            UndoRecord undo = WordApplication.Application.UndoRecord;
            undo.StartCustomRecord("Vložení delimitátoru hesel");
            InsertEquivalentDelimiter();
            undo.EndCustomRecord();
        }

        private void InsertCharacter_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            InsertCharacter(control.Tag);
        }

        private void InsertSpecialCharacter_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
        }

        /// <summary>
        /// Same guard as pagination: nothing happens when the selection is protected.
        /// </summary>
        private void ButtonInsertBible_CallbackImplementation()
        {
            if (m_currentSelectionIsProtected)
                return;

            UndoRecord undo = WordApplication.Application.UndoRecord;
            undo.StartCustomRecord("Vložení označení biblického verše");
            // The mark is inserted first and the position advanced afterwards, so the stored
            // position is always the next one to insert.
            InsertBibleNumber();
            IncrementBibleNumber();
            SetData(m_bible);
            SaveNextBibleNumber(WordApplication.ActiveDocument);
            undo.EndCustomRecord();
            // All three Bible dropdowns are invalidated because IncrementBibleNumber may have
            // moved to another chapter or book.
            RibbonUI.InvalidateControl(BibleBookDropdown);
            RibbonUI.InvalidateControl(BibleChapterDropdown);
            RibbonUI.InvalidateControl(BibleVerseDropdown);
        }

        private void SelectCurrentStyleButton_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            SelectCurrentStyle();
        }

        private void GetParagraphStyleButtonPressedImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // Exact, case-sensitive comparison of the Word paragraph style name with the Tag.
            m_getParagraphStyleButtonPressedValue = GetCurrentParagraphStyleName() == control.Tag;
        }

        private void GetCharacterStyleButtonPressedImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            string styleName = control.Tag;
            // The Tag may name the default paragraph font. That name is replaced with the standard
            // font name before the comparison, the same mapping InsertFormattedText uses, so the
            // button for the default font also shows as pressed when the standard font is active.
            if (styleName.Equals(Resources.StyleName_Standardni_pismo_odstavce, StringComparison.InvariantCultureIgnoreCase))
                styleName = Resources.StyleName_Standardni_pismo;

            // The selection's character style name is converted by StyleManager.GetWordName before
            // it is compared with the Tag.
            m_getCharacterStyleButtonPressedValue = m_resourceManager.StyleManager.GetWordName(WordApplication.GetSelectionRangeInfo().CharacterStyleName) == styleName;
        }

        private void EditBoxGetText_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            string text = null;
            // Unknown control ids leave text null, and null is what the edit box then shows.
            switch (control.Id)
            {
                case VerseNumberControlId:
                    text = m_verseNumber.ToString();
                    break;

                case "PaginaceCislo":
                    // With no page yet, the default text is used and a Folio page is built from
                    // it, so later increments and saves have a page to work with. The early return
                    // keeps the default text from being overwritten with null.
                    if (m_pageNumber == null)
                    {
                        m_editBoxGetTextCallbackValue = DEFAULT_PAGINATION_VALUE;
                        m_pageNumber = new Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani.Format.Folio(m_editBoxGetTextCallbackValue);
                        m_formatKnihy = PaginationFormatKnihy.Folio;
                        return;
                    }
                    // Oznaceni is the display form of the page mark, the same text that
                    // InsertPaginationNumber inserts and SaveNextPaginationNumber stores.
                    text = m_pageNumber.Oznaceni;
                    break;
            }
            m_editBoxGetTextCallbackValue = text;
        }

        private void PopupOdstavceMenuOnGetLabel_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            string styleName = GetCurrentParagraphStyleName();
            // The style's UI name is padded or cut to 25 characters by SetConstantStringWidth, so
            // the menu label keeps a fixed width.
            m_popupOdstavceMenuOnGetLabelCallbackValue = GetStyleNameAsLabel(styleName);
        }

        private void PopupZnakyMenuOnGetLabel_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            string styleName = GetCurrentCharacterStyleName();
            m_popupZnakyMenuOnGetLabelCallbackValue = GetStyleNameAsLabel(styleName);
        }

        private void SemanticCommentDefaultButtonOnAction_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            InsertSemanticCommentAction(control);
        }

        private void ButtonInsertSemanticComment_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            InsertSemanticCommentAction(control);
        }

        private void ButtonInsertCommentsOverview_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // The document, window, scroll position and selection are captured before the overview
            // is generated, because the generator moves through the document with screen updating
            // off.
            Microsoft.Office.Interop.Word.Document document = WordApplication.ActiveDocument;
            Microsoft.Office.Interop.Word.Window activeWindow = CurrentApplication.ActiveWindow;
            int verticalPercentScrolled = WordApplication.Application.ActiveWindow.VerticalPercentScrolled;
            // Screen updating is turned off only around Start and turned back on before the scroll
            // position and selection are restored.
            WordApplication.Application.ScreenUpdating = false;
            Range selectionRange = WordApplication.Selection.Range;
            var overviewManager = new SemanticCommentOverviewManager(document);
            overviewManager.Start();
            WordApplication.Application.ScreenUpdating = true;
            WordApplication.Application.ActiveWindow.VerticalPercentScrolled = verticalPercentScrolled;
            // The saved selection range is collapsed to its end before it is selected again, so
            // the user is left with a caret rather than a selection.
            selectionRange.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
            selectionRange.Select();
            // The window is switched to print layout after generation.
            activeWindow.View.Type = WdViewType.wdPrintView;
        }

        private void ShowCommentsViewGetLabel_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // The label switches between the hide and show texts according to whether the comments
            // pane is open in the active window.
            if (IsPaneCommentsOpen())
            {
                m_showCommentsViewGetLabelCallbackValue = Resources.Label_HideComments;
                return;
            }
            m_showCommentsViewGetLabelCallbackValue = Resources.Label_ShowComments;
        }

        private void ShowCommentsViewGetEnabled_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // Enabled only when the active document has at least one comment. With no Word
            // wrapper, no active document or a failing count it is disabled.
            m_showCommentsViewGetEnabledCallbackValue = HasActiveDocumentComments();
        }

        private void ShowCommentsViewGetPressed_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            m_showCommentsViewGetPressedCallbackValue = IsPaneCommentsOpen();
        }

        private void ShowCommentsView_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control, bool pressed)
        {
            ShowCommentsViewOnAction(control, pressed);
        }

        private void AutomaticAdjustmentsActionsPaneToggleButtonGetPressed_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // Pressed only when this control's id is the one stored in m_visibleTaskPane.
            m_automaticAdjustmentsActionsPaneToggleButtonGetPressedCallbackValue = control.Id == m_visibleTaskPane;
        }

        private void CheckingActionsPaneToggleButtonGetPressed_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            m_checkingActionsPaneToggleButtonGetPressedCallbackValue = control.Id == m_visibleTaskPane;
        }

        private void ChangeSettings_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // The settings control receives the visibility and shortcut managers and changes them
            // directly.
            var content = new AddInSettingsUc(m_ribbonVisibilityManager, m_shortcutManager);
            m_addInSettingsWindow = new System.Windows.Window()
            {
                Width = 730,
                Height = 520,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                ResizeMode = System.Windows.ResizeMode.NoResize,
                Topmost = true,
                Title = "Nastavení eEdice",
                Content = content,
            };
            // Shortcuts are switched off while the modal window is open and reactivated when
            // ShowDialog returns. The full Invalidate afterwards re-reads every visibility and
            // screentip callback that the settings may have changed.
            m_shortcutManager.DeactivateShortcuts();
            m_addInSettingsWindow.ShowDialog();
            m_shortcutManager.ReactivateShortcuts();
            RibbonUI.Invalidate();
        }

        private void ChangeVisibilityOnAction_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control, bool pressed)
        {
            // The master toggle affects only views whose IsSelected is true. Unselected views keep
            // whatever Word currently shows.
            m_showNonPrintingView = pressed;
            foreach (NonPrintingView view in m_nonPrintingViews)
            {
                if (view.IsSelected)
                {
                    SetVisibility(view, m_showNonPrintingView);
                }
            }
        }

        private void ZobrazeniZnakuViditelnost_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control, bool pressed)
        {
            foreach (NonPrintingView view in m_nonPrintingViews)
            {
                // Finds the view whose id matches the pressed checkbox, stores the new choice and
                // applies it at once. This call does not consult the master toggle.
                if (view.Id == control.Id)
                {
                    view.IsSelected = pressed;
                    SetVisibility(view, view.IsSelected);
                    return;
                }
            }
        }

        private void SetStylesVisibility_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            string tag = control.Tag;
            string label = string.Empty;
            // The Tag chooses the style mode. Example: Tag "hidden" stores the matching label and
            // passes "hidden" to ReplaceStyleDefinitions. Any other Tag only refreshes the ribbon
            // and changes nothing.
            switch (tag)
            {
                case "full":
                    label = "Zobrazit všechny styly";
                    break;

                case "imprinted":
                    label = "Potlačit všechny styly";
                    break;

                case "hidden":
                    label = "Skrýt všechny styly";
                    break;

                case "spellchecking":
                    label = "Styly pro kontrolu pravopisu";
                    break;

                default:
                    RibbonUI.Invalidate();
                    return;
            }
            m_setStylesVisibilityGetLabelCallbackValue = label;
            // Replacing style definitions marks the document as changed. If the document was saved
            // before, it is saved again so that it does not appear to have unsaved changes.
            bool saved = WordApplication.ActiveDocument.Saved;
            Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.WordApplication.Instance.ReplaceStyleDefinitions(tag);
            if (saved)
            {
                WordApplication.ActiveDocument.Save();
            }
            RibbonUI.Invalidate();
        }

        private void AboutApplication_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // The about window is modal. Shortcuts are switched off around ShowDialog only when
            // the shortcut manager exists.
            var content = new AboutUc(AssemblyUtil.GetExecutingAssemblyVersion());
            m_aboutWindow = new System.Windows.Window()
            {
                Width = 310,
                Height = 340,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                ResizeMode = System.Windows.ResizeMode.NoResize,
                Topmost = true,
                Title = "O programu eEdice",
                Content = content,
            };
            if (m_shortcutManager != null)
                m_shortcutManager.DeactivateShortcuts();
            m_aboutWindow.ShowDialog();
            if (m_shortcutManager != null)
                m_shortcutManager.ActivateShortcuts();
        }

        private void CheckForUpdate_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            String currentVersion = AssemblyUtil.GetExecutingAssemblyVersion();
            // The installed version is parsed once here and the result callbacks later compare the
            // server's version with it.
            Bradavex.Welrodor.Software.Updating.SoftwareVersion installedVersion = AssemblyUtil.ParseAssemblyVersion(currentVersion);

            var content = new Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms.CheckForUpdates("Kontrola aktualizací");

            m_checkForUpdateWindow = new System.Windows.Window()
            {
                Width = 310,
                Height = 340,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                ResizeMode = System.Windows.ResizeMode.NoResize,
                Title = "Kontrola aktualizací eEdice",
                Content = content,
            };
            if (m_shortcutManager != null)
                m_shortcutManager.DeactivateShortcuts();
            // This window is modeless. Shortcuts come back in its Closing handler, which also runs
            // when the failure path closes the window.
            m_checkForUpdateWindow.Show();
            m_checkForUpdateWindow.Closing += (sender, args) =>
            {
                if (m_shortcutManager != null)
                    m_shortcutManager.ActivateShortcuts();
            };
            // The checker takes a provider, a result callback and a failure callback. The
            // callbacks may run on another thread, so every change to the window content is
            // marshalled through content.Dispatcher.Invoke.
            new Bradavex.Welrodor.Software.Updating.SoftwareUpdateChecker(
                new Bradavex.Welrodor.Software.Updating.WebserviceUpdaterCheckProvider(),
                result =>
                {
                    // Only a strictly newer server version counts as an update. An equal or older
                    // one takes the up-to-date branch.
                    if (result.Version.CompareTo(installedVersion) > 0)
                    {
                        content.Dispatcher.Invoke((Action)(() =>
                        {
                            // The message shows the new version, then the installed one. The
                            // release notes go into a FlowDocument with a heading and one
                            // paragraph for the description.
                            content.Data(
                                "Je k dispozici nová verze eEdice.\n(" + result.Version.ToString() +
                                ")\n" + "Aktuální verze je " + installedVersion.ToString());
                            var fd = new System.Windows.Documents.FlowDocument();
                            var head = new System.Windows.Documents.Paragraph();
                            head.FontSize = 24;
                            head.Inlines.Add(new System.Windows.Documents.Run("Přehled změn"));
                            head.Margin = new Thickness(0);
                            fd.Blocks.Add(head);
                            var releaseNotes = new System.Windows.Documents.Paragraph();
                            releaseNotes.Inlines.Add(new System.Windows.Documents.Run(result.Description));
                            releaseNotes.Margin = new Thickness(0);
                            fd.Blocks.Add(releaseNotes);
                            content.VersionDescriptionText.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
                            content.VersionDescriptionText.Document = fd;
                            content.SetUpdateAvailable();
                        }));
                    }
                    else
                    {
                        content.Dispatcher.Invoke((Action)(() =>
                        {
                            content.Data("Nainstalovaná verze eEdice je aktuální.");
                            content.SetNoUpdates();
                        }));
                        // There is a short pause before the window is shrunk to 185 pixels, so
                        // the "up to date" text is visible before the animation starts; the pause
                        // is on the checker's thread, so the window draws the text meanwhile.
                        System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(200));
                        // The window height is animated down to 185 pixels on the content's
                        // dispatcher.
                        WindowAnimator.ChangeHeightAnimate(content.Dispatcher, m_checkForUpdateWindow, 185);
                    }
                },
                reason =>
                {
                    // On failure the window is closed on its own dispatcher first, then a Windows
                    // Forms message box shows the reason text.
                    content.Dispatcher.Invoke((Action)(() =>
                    {
                        m_checkForUpdateWindow.Close();
                    }));
                    System.Windows.Forms.MessageBox.Show("Při získávání informací o nové verzi se vyskytla chyba. Zkuste to prosím později.\n" + reason.ToString(), "Chyba.");
                }
            ).Check();
        }

        private void GetItemCount_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // The dropdowns may ask for counts before anything else has loaded, so the current
            // position and the structure are loaded here when missing.
            if (m_bible == null)
                InitializeBibleStructureItem();
            if (m_bibleStructure == null)
                m_bibleStructure = m_resourceManager.BibleMetadataManager.BibleStructure;

            int count = 0;
            // Counts per dropdown. Unknown control ids give 0 items.
            switch (control.Id)
            {
                case BibleBookDropdown:
                    count = m_bibleStructure.Books.Count;
                    break;

                case BibleChapterDropdown:
                    // A book without chapters gives 0 here, so its chapter dropdown is empty.
                    count = m_bibleStructure.Books[m_bible.Book.Index].Chapters.Count;
                    break;

                case BibleVerseDropdown:
                    // A book without chapters still gets one verse item, matching the synthetic
                    // verse 1 that DropDownOnAction and IncrementBibleNumber assign to such books.
                    if (m_bibleStructure.Books[m_bible.Book.Index].Chapters.Count == 0)
                        count = 1;
                    else
                        count = m_bibleStructure.Books[m_bible.Book.Index].Chapters[m_bible.Chapter.Index].Verses.Count;
                    break;
            }
            m_getItemCountCallbackValue = count;
        }

        private void GetItemID_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control, int index)
        {
            string id = null;
            // InitializeBibleStructureItem also loads m_bibleStructure when it is null, so the
            // lookups below have data to work with.
            if (m_bible == null)
                InitializeBibleStructureItem();

            switch (control.Id)
            {
                case BibleBookDropdown:
                    // The index is the position Office asks about, from 0 to the count returned by
                    // GetItemCount minus 1.
                    id = m_bibleStructure.Books[index].Id;
                    break;

                case BibleChapterDropdown:
                    id = m_bibleStructure.Books[m_bible.Book.Index].Chapters[index].Id;
                    break;

                case BibleVerseDropdown:
                    // The single item shown for a book without chapters has an empty id.
                    if (m_bibleStructure.Books[m_bible.Book.Index].Chapters.Count == 0)
                        id = string.Empty;
                    else
                        id = m_bibleStructure.Books[m_bible.Book.Index].Chapters[m_bible.Chapter.Index].Verses[index].Id;
                    break;
            }
            m_getItemIdCallbackValue = id;
        }

        private void GetItemLabel_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control, int index)
        {
            string label = null;
            if (m_bible == null)
                InitializeBibleStructureItem();

            switch (control.Id)
            {
                case BibleBookDropdown:
                    label = m_bibleStructure.Books[index].Label;
                    break;

                case BibleChapterDropdown:
                    label = m_bibleStructure.Books[m_bible.Book.Index].Chapters[index].Label;
                    break;

                case BibleVerseDropdown:
                    // The single item shown for a book without chapters is labelled "1", matching
                    // the synthetic verse 1.
                    if (m_bibleStructure.Books[m_bible.Book.Index].Chapters.Count == 0)
                        label = "1";
                    else
                        label = m_bibleStructure.Books[m_bible.Book.Index].Chapters[m_bible.Chapter.Index].Verses[index].Label;
                    break;
            }
            m_getItemLabelCallbackValue = label;
        }

        private void GetItemScreentip_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control, int index)
        {
            string screentip = null;
            if (m_bible == null)
                InitializeBibleStructureItem();

            switch (control.Id)
            {
                case BibleBookDropdown:
                    screentip = m_bibleStructure.Books[index].Screentip;
                    break;

                case BibleChapterDropdown:
                    screentip = m_bibleStructure.Books[m_bible.Book.Index].Chapters[index].Screentip;
                    break;

                case BibleVerseDropdown:
                    // The single item shown for a book without chapters has an empty screentip.
                    if (m_bibleStructure.Books[m_bible.Book.Index].Chapters.Count == 0)
                        screentip = string.Empty;
                    else
                        screentip = m_bibleStructure.Books[m_bible.Book.Index].Chapters[m_bible.Chapter.Index].Verses[index].Screentip;
                    break;
            }
            m_getItemScreentipCallbackValue = screentip;
        }

        private void GetItemSupertip_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control, int index)
        {
            string supertip = null;
            if (m_bible == null)
                InitializeBibleStructureItem();

            switch (control.Id)
            {
                case BibleBookDropdown:
                    supertip = m_bibleStructure.Books[index].Supertip;
                    break;

                case BibleChapterDropdown:
                    // Chapter and verse supertips come from the current selection, not from the
                    // item at index, so every item in those two dropdowns gets the same supertip.
                    supertip = m_bible.Chapter.Supertip;
                    break;

                case BibleVerseDropdown:
                    supertip = m_bible.Verse.Supertip;
                    break;
            }
            m_getItemSupertipCallbackValue = supertip;
        }

        private void GetSelectedItemID_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            string id = null;
            // Unlike the other item callbacks, this one does not initialize m_bible. It relies on
            // the count and item callbacks having run first.
            switch (control.Id)
            {
                case BibleBookDropdown:
                    id = m_bible.Book.Id;
                    break;

                case BibleChapterDropdown:
                    id = m_bible.Chapter.Id;
                    break;

                case BibleVerseDropdown:
                    id = m_bible.Verse.Id;
                    break;
            }
            m_getSelectedItemIdCallbackValue = id;
        }

        private void DropDownOnAction_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control, string selectedId, int selectedIndex)
        {
            switch (control.Id)
            {
                case BibleBookDropdown:
                    // Changing the book resets chapter and verse to the first ones. A book without
                    // chapters gets a new chapter 1 and verse 1 that are not part of the
                    // structure.
                    m_bible.Book = m_bibleStructure.Books[selectedIndex];
                    if (m_bibleStructure.Books[selectedIndex].Chapters.Count == 0)
                    {
                        m_bible.Chapter = new BibleChapter(1);
                        m_bible.Verse = new BibleVerse(1);
                    }
                    else
                    {
                        m_bible.Chapter = m_bibleStructure.Books[selectedIndex].Chapters[0];
                        m_bible.Verse = m_bibleStructure.Books[selectedIndex].Chapters[0].Verses[0];
                    }
                    // The chapter and verse lists depend on the book, so both are invalidated and
                    // Office asks again for their counts and items.
                    RibbonUI.InvalidateControl(BibleChapterDropdown);
                    RibbonUI.InvalidateControl(BibleVerseDropdown);
                    break;

                case BibleChapterDropdown:
                    // Changing the chapter resets the verse to the first verse of that chapter.
                    m_bible.Chapter = m_bibleStructure.Books[m_bible.Book.Index].Chapters[selectedIndex];
                    m_bible.Verse = m_bibleStructure.Books[m_bible.Book.Index].Chapters[selectedIndex].Verses[0];
                    RibbonUI.InvalidateControl(BibleVerseDropdown);
                    break;

                case BibleVerseDropdown:
                    // For a book without chapters the verse is always the synthetic verse 1,
                    // whichever item was picked.
                    if (m_bibleStructure.Books[m_bible.Book.Index].Chapters.Count == 0)
                        m_bible.Verse = new BibleVerse(1);
                    else
                        m_bible.Verse = m_bibleStructure.Books[m_bible.Book.Index].Chapters[m_bible.Chapter.Index].Verses[selectedIndex];
                    break;

                case "PaginaceNabidka":
                    // Selecting a format clears the current page and then rebuilds it in the new
                    // format from the last text typed into the edit box.
                    m_pageNumber = null;
                    // The selected index follows the order of items in the ribbon XML: 0 Folio, 1
                    // List, 2 Kvart, 3 Osmerka, 4 Dvanacterka, 5 Sestnacterka. Any other index
                    // throws.
                    switch (selectedIndex)
                    {
                        case 0:
                            m_formatKnihy = PaginationFormatKnihy.Folio;
                            break;

                        case 1:
                            m_formatKnihy = PaginationFormatKnihy.List;
                            break;

                        case 2:
                            m_formatKnihy = PaginationFormatKnihy.Kvart;
                            break;

                        case 3:
                            m_formatKnihy = PaginationFormatKnihy.Osmerka;
                            break;

                        case 4:
                            m_formatKnihy = PaginationFormatKnihy.Dvanacterka;
                            break;

                        case 5:
                            m_formatKnihy = PaginationFormatKnihy.Sestnacterka;
                            break;

                        default:
                            throw new Exception("Unknown pagination index. Check Ribbon XML for options");
                    }
                    try
                    {
                        // If the typed text cannot be read in the new format, or none was typed,
                        // the exception is caught and the default page of that format is used.
                        m_pageNumber = PaginationHelper.DejStranku(m_paginationRibbonValue, m_formatKnihy);
                    }
                    catch (Exception)
                    {
                        m_pageNumber = PaginationHelper.DejVychoziStranku(m_formatKnihy);
                    }
                    SaveNextPaginationNumber(WordApplication.ActiveDocument);
                    // The whole ribbon is invalidated so the edit box text and the selected format
                    // are both read again.
                    RibbonUI.Invalidate();
                    break;
            }
            // The Bible position is saved to the document after every dropdown action, including
            // the pagination dropdown, into both stores it is read back from.
            SetData(m_bible);
            SaveNextBibleNumber(WordApplication.ActiveDocument);
        }

        private void SemanticCommentsHighlightInTextGetLabel_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // When the stored state is true the label is Label_HighlightInText. Otherwise it is
            // Label_HideInText.
            if (m_semanticCommentsHighlightInTextGetPressedCallbackValue)
            {
                m_semanticCommentsHighlightInTextGetLabelCallbackValue = Resources.Label_HighlightInText;
                return;
            }
            m_semanticCommentsHighlightInTextGetLabelCallbackValue = Resources.Label_HideInText;
        }

        private void SemanticCommentsHighlightInText_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control, bool pressed)
        {
            // The stored state is flipped and the pressed argument is ignored. A true state hides
            // revisions and comments in the active window, a false state shows them.
            if (m_semanticCommentsHighlightInTextGetPressedCallbackValue)
            {
                m_semanticCommentsHighlightInTextGetPressedCallbackValue = false;
                WordApplication.ActiveDocument.ActiveWindow.View.ShowRevisionsAndComments = true;
            }
            else
            {
                m_semanticCommentsHighlightInTextGetPressedCallbackValue = true;
                WordApplication.ActiveDocument.ActiveWindow.View.ShowRevisionsAndComments = false;
            }
            // Only this control is invalidated, so its label and pressed state are read again.
            RibbonUI.InvalidateControl(control.Id);
        }

        private void SemanticCommentsSettingsGetPressed_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            SemanticCommentsSettingsGetPressedCallbackValue = false;
        }

        private void SemanticCommentsHighlightInTextGetEnabled_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // The highlight toggle is enabled only when the active document has comments.
            m_semanticCommentsHighlightInTextGetEnabledCallbackValue = HasActiveDocumentComments();
        }

        private void SemanticCommentsCommentsSettingsGetEnabled_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            m_semanticCommentsCommentsSettingsGetEnabledCallbackValue = HasActiveDocumentComments();
        }

        private void ButtonInsertCommentsOverviewGetEnabled_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            m_buttonInsertCommentsOverviewGetEnabledCallbackValue = HasActiveDocumentComments();
        }

        private void ShowSemanticCommentsSettings_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control, bool pressed)
        {
            // An existing form that is still visible is left as it is. Otherwise a new form is
            // created, bound to the active document and to this ribbon, and shown with the active
            // window as owner.
            if (m_semanticCommentSettingsForm != null && m_semanticCommentSettingsForm.Visible)
                return;

            m_semanticCommentSettingsForm = new SemanticCommentsForm(WordApplication.ActiveDocument, this);
            m_semanticCommentSettingsForm.Show(ActiveWindow.Active);
        }

        private void ReloadSemanticCommentsTexts_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            UndoRecord undo = WordApplication.Application.UndoRecord;
            undo.StartCustomRecord("Aktualizace komentářů");
            // The command gets this ribbon and a new TemplateChecker, and its edits fall inside
            // the custom undo record opened just above.
            var command = new ReloadSemanticCommentsTextCommand(this, new TemplateChecker());
            command.Execute();
            undo.EndCustomRecord();
        }

        private void SemanticCommentsOwnComments_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // The dialog edits the user-defined comment types of the active document. The full
            // Invalidate afterwards re-reads the labels and visibility of the custom comment
            // buttons.
            var content = new UserDefinedCommentTypesUc(WordApplication.ActiveDocument, UserDefinedSemanticCommentManager);
            var window = new System.Windows.Window()
            {
                Width = 435,
                Height = 340,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                ResizeMode = System.Windows.ResizeMode.NoResize,
                Topmost = true,
                Title = "Správa vlastních typů sémantických komentářů",
                Content = content,
            };
            window.ShowDialog();
            RibbonUI.Invalidate();
        }

        private void ButtonNewSemanticCommentType_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // After the dialog closes, the manager reloads its types from the document, so a newly
            // created type can get a ribbon button. If the manager is null the refresh is skipped.
            var content = new SemanticCommentDefinitionUc(WordApplication.ActiveDocument, UserDefinedSemanticCommentManager);
            var window = new DialogWindow<RemoveResult>()
            {
                Width = 310,
                Height = 440,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                ResizeMode = System.Windows.ResizeMode.NoResize,
                Topmost = true,
                Title = "Vytvořit nový typ sémantického komentáře",
                Content = content,
            };
            window.ShowDialog();
            UserDefinedSemanticCommentManager?.Refresh(WordApplication.ActiveDocument);
            RibbonUI.Invalidate();
        }

        private void ReloadSemanticCommentsTextsGetEnabled_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            m_reloadSemanticCommentsTextsGetEnabledCallbackValue = HasActiveDocumentComments();
        }

        private void SubtractPagination1_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // The decremented page is saved at once, so the document property always holds the
            // value shown in the edit box.
            DecrementPaginationNumber();
            SaveNextPaginationNumber(WordApplication.ActiveDocument);
            RibbonUI.InvalidateControl("PaginaceCislo");
        }

        private void AddPagination1_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // Mirrors the decrement: the new page is saved, then the edit box is invalidated.
            IncrementPaginationNumber();
            SaveNextPaginationNumber(WordApplication.ActiveDocument);
            RibbonUI.InvalidateControl("PaginaceCislo");
        }

        private void SubtractVers1_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // DecrementVerseNumber stops at 1, and the result is saved to the NextVerse property
            // before the box is refreshed.
            DecrementVerseNumber();
            SaveNextVerseNumber(WordApplication.ActiveDocument);
            RibbonUI.InvalidateControl(VerseNumberControlId);
        }

        private void AddVers1_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            IncrementVerseNumber();
            SaveNextVerseNumber(WordApplication.ActiveDocument);
            RibbonUI.InvalidateControl(VerseNumberControlId);
        }

        private void ButtonInsertVers_CallbackImplementation()
        {
            if (m_currentSelectionIsProtected)
                return;

            // A caret inserts one verse number at the cursor. A selection numbers each "Vers"
            // paragraph it touches.
            if (CurrentSelection.IsCollapsed())
            {
                InsertSingleVerse();
                return;
            }
            InsertMultipleVerses();
        }

        private void ZnackovaniGetVisible_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // Visible unless the visibility manager reports the element as hidden. With no manager
            // the element stays visible.
            bool isHidden = m_ribbonVisibilityManager?.IsElementHidden(control.Id) ?? false;
            m_znackovaniGetVisibleCallbackValue = !isHidden;
        }

        private void ButtonDeleteLockedSemanticComment_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            UndoRecord undo = WordApplication.Application.UndoRecord;
            undo.StartCustomRecord("Odstranit komentář");
            // Comments are deleted from the highest index down to 2, so removing one never shifts
            // the index of a comment still to be handled. Each comment's content controls are
            // unlocked first, because locked controls block deletion.
            Comments comments = WordApplication.Selection.Comments;
            for (int i = comments.Count; i > 1; i--)
            {
                Comment comment = comments[i];
                foreach (ContentControl contentControl in comment.Range.ContentControls)
                {
                    contentControl.LockContentControl = false;
                    contentControl.LockContents = false;
                }
                // The comment's scope is selected before Delete.
                comment.Scope.Select();
                comment.Delete();
            }
            // The last remaining comment is handled separately, and only then are the reload and
            // generate buttons invalidated, since their enabled state depends on whether any
            // comments remain. With no comments nothing is deleted and only the undo record is
            // closed.
            if (comments.Count == 1)
            {
                Comment comment = comments[1];
                foreach (ContentControl contentControl in comment.Range.ContentControls)
                {
                    contentControl.LockContentControl = false;
                    contentControl.LockContents = false;
                }
                comment.Scope.Select();
                comment.Delete();
                RibbonUI.InvalidateControl("ReloadSemanticCommentsTexts");
                RibbonUI.InvalidateControl("GenerateSemanticCommentsDocument");
            }
            undo.EndCustomRecord();
        }

        private void InsertSimpleSnippet_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            InsertSnippet(control.Tag);
        }

        private void GenerateSemanticCommentsDocument_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // Generating the comments document runs the same code as the overview button.
            ButtonInsertCommentsOverview_CallbackImplementation(control);
        }

        private void SetStylesVisibilityGetLabel_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
        }

        private void ParagraphStyleGetScreentip_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // The command whose Tag matches the control Tag, ignoring case, decides the text.
            // Without a matching enabled command the screentip is the plain description. Otherwise
            // the shortcut is appended, for example "(Ctrl + Shift + " followed by the key label
            // ")".
            var command = m_shortcutManager.LoadCommands().ToArray()
                .FirstOrDefault(c => string.Equals(c.Tag, control.Tag, StringComparison.InvariantCultureIgnoreCase));
            if (command == null || !command.Enabled)
            {
                m_paragraphStyleGetScreentipCallbackValue = "Aplikuje zadaný styl na odstavce";
            }
            else
            {
                var triggerKey = (System.Windows.Forms.Keys)command.TriggerKey;
                string controlKeyLabel = ControlKeyHumanReadable(command.ControlKey);
                string keyLabel = m_keyMap.FindByKeys(triggerKey).CzechKeyboardLabel;
                m_paragraphStyleGetScreentipCallbackValue = "Aplikuje zadaný styl na odstavce (" + controlKeyLabel + " + " + keyLabel + ")";
            }
        }

        private void CharacterStyleGetScreentip_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // Without a shortcut manager the method returns and the field keeps its previous text.
            if (m_shortcutManager == null)
                return;

            var command = m_shortcutManager.LoadCommands().ToArray()
                .FirstOrDefault(c => string.Equals(c.Tag, control.Tag, StringComparison.InvariantCultureIgnoreCase));
            if (command == null || !command.Enabled)
            {
                // The character text is written to the paragraph screentip field, which is the
                // field CharacterStyleGetScreentip_Callback returns.
                m_paragraphStyleGetScreentipCallbackValue = "Aplikuje zadaný styl na text";
            }
            else
            {
                var triggerKey = (System.Windows.Forms.Keys)command.TriggerKey;
                string controlKeyLabel = ControlKeyHumanReadable(command.ControlKey);
                string keyLabel = m_keyMap.FindByKeys(triggerKey).CzechKeyboardLabel;
                m_paragraphStyleGetScreentipCallbackValue = "Aplikuje zadaný styl na text (" + controlKeyLabel + " + " + keyLabel + ")";
            }
        }

        private void ToolsGetScreentip_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            if (m_shortcutManager == null)
                return;

            // Same lookup as the style screentips. When there is no enabled command the screentip
            // is empty instead of a description.
            var command = m_shortcutManager.LoadCommands()
                .FirstOrDefault(c => string.Equals(c.Tag, control.Tag, StringComparison.InvariantCultureIgnoreCase));
            if (command == null || !command.Enabled)
            {
                m_toolsGetScreentipCallbackValue = string.Empty;
            }
            else
            {
                var triggerKey = (System.Windows.Forms.Keys)command.TriggerKey;
                string controlKeyLabel = ControlKeyHumanReadable(command.ControlKey);
                string keyLabel = m_keyMap.FindByKeys(triggerKey).CzechKeyboardLabel;
                // Example: a command bound to Control with a key labelled "K" gives "Klávesová
                // zkratka: Ctrl + K".
                m_toolsGetScreentipCallbackValue = "Klávesová zkratka: " + controlKeyLabel + " + " + keyLabel;
            }
        }

        private void PaginaceNabidkaDropdownGetSelectedItemID_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // Maps the current format to the id of its dropdown item. List maps to the "Pagina"
            // item. An unknown value falls back to the Folio item, the default page text and the
            // default format.
            switch (m_formatKnihy)
            {
                case PaginationFormatKnihy.List:
                    m_paginaceNabidkaDropdownGetSelectedItemIdCallbackValue = "PaginaceNabidkaPagina";
                    break;

                case PaginationFormatKnihy.Folio:
                    m_paginaceNabidkaDropdownGetSelectedItemIdCallbackValue = DEFAULT_PAGINATION_SELECTED_ID;
                    break;

                case PaginationFormatKnihy.Kvart:
                    m_paginaceNabidkaDropdownGetSelectedItemIdCallbackValue = "PaginaceNabidkaKvart";
                    break;

                case PaginationFormatKnihy.Osmerka:
                    m_paginaceNabidkaDropdownGetSelectedItemIdCallbackValue = "PaginaceNabidkaOsmerka";
                    break;

                case PaginationFormatKnihy.Dvanacterka:
                    m_paginaceNabidkaDropdownGetSelectedItemIdCallbackValue = "PaginaceNabidkaDvanacterka";
                    break;

                case PaginationFormatKnihy.Sestnacterka:
                    m_paginaceNabidkaDropdownGetSelectedItemIdCallbackValue = "PaginaceNabidkaSestnacterka";
                    break;

                default:
                    m_paginaceNabidkaDropdownGetSelectedItemIdCallbackValue = DEFAULT_PAGINATION_SELECTED_ID;
                    m_editBoxGetTextCallbackValue = DEFAULT_PAGINATION_VALUE;
                    m_formatKnihy = DEFAULT_PAGINATION_FORMAT;
                    break;
            }
        }

        private void ElektronickaEdiceTabGetVisible_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            try
            {
                // Reading ActiveDocument can throw when Word has no document open, so both a null
                // and an exception hide the tab.
                if (CurrentApplication?.ActiveDocument == null)
                {
                    ElektronickaEdiceTabGetVisibleCallbackValue = false;
                    return;
                }
            }
            catch (Exception)
            {
                ElektronickaEdiceTabGetVisibleCallbackValue = false;
                return;
            }

            Microsoft.Office.Interop.Word.Document document = CurrentApplication.ActiveDocument;
            // The tab is shown only for documents whose template check finds "eEdice.dotx".
            if (new TemplateChecker().HasTemplate(document, "eEdice.dotx"))
            {
                ElektronickaEdiceTabGetVisibleCallbackValue = true;
                return;
            }
            ElektronickaEdiceTabGetVisibleCallbackValue = false;
        }

        private void CustomCommentGetLabel_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // The Tag is the index of the custom type. With no manager the label is null. A Tag
            // that is not an integer makes int.Parse throw.
            m_customCommentGetLabelCallbackValue = UserDefinedSemanticCommentManager?.GetLabel(int.Parse(control.Tag));
        }

        private void CustomCommentGetDescription_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // Unlike the label callback, this one does not check the manager for null.
            m_customCommentGetDescriptionCallbackValue = UserDefinedSemanticCommentManager.GetDescription(int.Parse(control.Tag));
        }

        private void CustomComment_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            UndoRecord undo = WordApplication.Application.UndoRecord;
            undo.StartCustomRecord("Vložení sémantického komentáře.");
            // A control with a Tag selects a user-defined type by index and stores it in
            // LastCommentItem. A control without a Tag inserts LastCommentItem again.
            string tag = control.Tag;
            if (tag != null)
            {
                try
                {
                    int index = int.Parse(tag);
                    var commentType = UserDefinedSemanticCommentManager.GetCommentType(index);
                    LastCommentItem = new SemanticCommentItem()
                    {
                        CopySelection = true,
                        Id = commentType.Id,
                        IsDefault = false,
                        Label = commentType.Abbr,
                        UiName = commentType.Name
                    };
                }
                catch (FormatException)
                {
                    // A Tag that is not an integer is logged and the method returns without
                    // inserting anything.
                    Logger.Error("Ribbon error given user defined semantic comment has bad tag. Tag should be int <0;9>");
                    return;
                }
            }

            try
            {
                // The item is inserted through the Inserting factory. An ArgumentNullException,
                // for example when LastCommentItem is still null, shows a message box. The finally
                // block ends the undo record in both cases.
                Inserting.Factory.Create(WordApplication).InsertSemanticComment(LastCommentItem);
            }
            catch (ArgumentNullException)
            {
                System.Windows.Forms.MessageBox.Show("Nepodařilo se vložit vlastní sémantický komentář (NullReferenceException)", "Chyba - Vlož sémantický komentář");
            }
            finally
            {
                undo.EndCustomRecord();
            }
        }

        private void CustomCommentGetVisible_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // Visible only when the manager exists and reports the type at this Tag index as
            // visible.
            m_customCommentGetVisibleCallbackValue = UserDefinedSemanticCommentManager != null && UserDefinedSemanticCommentManager.GetVisible(int.Parse(control.Tag));
        }

        private void ButtonNewSemanticCommentTypeGetEnabled_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // Enabled while the manager exists and has room. The manager was created with a
            // capacity of 10 types.
            m_buttonNewSemanticCommentTypeGetEnabledCallbackValue = UserDefinedSemanticCommentManager != null && !UserDefinedSemanticCommentManager.IsFull();
        }

        private void ButtonNewSemanticCommentTypeGetSupertip_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            // Unlike the enabled callback, this one does not check the manager for null.
            if (UserDefinedSemanticCommentManager.IsFull())
            {
                m_buttonNewSemanticCommentTypeGetSupertipCallbackValue = "Nelze vytvořit nový typ sémantického komentáře";
                return;
            }
            m_buttonNewSemanticCommentTypeGetSupertipCallbackValue = "";
        }

        private void InsertPaginationGetEnabled_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
        }

        private void ButtonInsertBibleGetEnabled_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
        }

        private void ButtonInsertVersGetEnabled_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
        }

        private void ZnackovaniMenuGetShowImage_CallbackImplementation(Microsoft.Office.Core.IRibbonControl control)
        {
            bool isCurrentStyle = false;
            string paragraphStyleName = GetCurrentParagraphStyleName();
            // The Tag lists style names separated by '|'. Example: with Tag "Vers|Nadpis" and a
            // current paragraph style "vers", the ignore-case comparison matches and the check
            // image is shown.
            foreach (string styleName in control.Tag.Split('|'))
            {
                if (styleName.Equals(paragraphStyleName, StringComparison.OrdinalIgnoreCase))
                {
                    isCurrentStyle = true;
                    break;
                }
            }

            if (isCurrentStyle)
            {
                // Goes through LoadImage_Callback, which also overwrites m_loadImageCallbackValue
                // with the same bitmap.
                m_znackovaniMenuGetShowImageCallbackValue = LoadImage_Callback("checkStyle");
                return;
            }
            m_znackovaniMenuGetShowImageCallbackValue = null;
        }

        #endregion Callback implementations

        #region Application

        public void ReloadSettingsManager(Microsoft.Office.Interop.Word.Document document)
        {
            Guard.ArgumentNotNull("document", document, Logger);
            // Replaces the settings manager so SetData and
            // InitializeBibleStructureItemFromSavedData work against the given document.
            m_settingsManager = new SettingsManager(document);
        }

        public void AttachApplication(Microsoft.Office.Interop.Word.Application currentApplication)
        {
            // The order matters: the wrapper must exist before the selection handler is attached
            // and before the managers read its window. Providers come before repositories, whose
            // URIs they supply, repositories before managers, which use them, and the default
            // actions last, because they need the non-printing views the managers step fills.
            WordApplication = Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.WordApplication.Create(currentApplication);
            WordApplication.OnSelectionChanged += WordApplication_OnSelectionChanged;
            CurrentApplication = currentApplication;
            CreateDefaultProviders();
            CreateDefaultRepositories();
            CreateDefaultManagers();
            DoDefaultActions();
        }

        private void CreateDefaultProviders()
        {
            // Reads string values from the add-in's registry key, such as the locations of the
            // shortcut, view and static text files.
            m_stringResourceProvider = new RegistryStringResourceProvider(Resources.Registry_Sablona_eEdice_KeyPath);
            m_ribbonStylesProvider = new StandardRibbonStylesProvider(m_dynamicRibbon);
        }

        private void CreateDefaultRepositories()
        {
            // Each registry value is turned into a Uri, so a missing or malformed value fails here
            // during attachment.
            m_commandRepository = new CommandRepository(new CommandContext(new Uri(m_stringResourceProvider.Value("ShortcutProps.xml"))));
            m_viewEntryRepository = new ViewEntryRepository(new ViewEntryContext(new Uri(m_stringResourceProvider.Value("ViewProps.xml"))));
            m_staticTextsRepository = new StaticTextsRepository(new StaticTextsContext(new Uri(m_stringResourceProvider.Value("StaticTexts"))));
        }

        private void CreateDefaultManagers()
        {
            m_resourceManager = ResourceManager.Factory.Create(RESOURCE_ASSEMBLY_NAME_E_EDICE,
                E_EDICE_RESOURCES_STYLES_NAME,
                E_EDICE_RESOURCES_SEMANTIC_COMMENT_ITEMS_NAME,
                E_EDICE_BIBLE_BOOKS_METADATA_NAME);
            m_keyMap = KeyMap.Factory.Create();
            // The shortcut manager receives this ribbon so shortcuts can call its methods.
            m_shortcutManager = new ShortcutManager(m_commandRepository, m_keyMap, this);
            m_ribbonVisibilityManager = new RibbonVisibilityManager(m_viewEntryRepository, m_ribbonStylesProvider);
            // Captures the window's current mark settings before DoDefaultActions applies the
            // master toggle to them.
            SetDefaultObjectsNonPrintingViews();
            m_settingsManager = new SettingsManager(CurrentApplication.ActiveDocument);
            // The user-defined comment manager is bound to the document that is active at attach
            // time, with room for 10 types.
            UserDefinedSemanticCommentManager = new UserDefinedSemanticCommentManager(CurrentApplication.ActiveDocument, 10);
        }

        private void DoDefaultActions()
        {
            // m_showNonPrintingView is false at this point, so every tracked mark is switched off
            // and ShowAll is cleared. Comment display is then forced back on below.
            SetVisibility(m_nonPrintingViews, m_showNonPrintingView);
            var semanticCommentSettings = new SemanticCommentSettings(WordApplication.ActiveDocument);
            // Semantic comment settings are started for the active document before the comments
            // pane is shown.
            semanticCommentSettings.StartUp();
            Bradavex.Welrodor.Editing.TextProcessor.MsWord.UI.Util.SpecialPane.Factory.Create(WordApplication).ShowSemanticComments();
            WordApplication.ActiveDocument.ActiveWindow.View.ShowComments = true;
        }

        private void WordApplication_OnSelectionChanged(Selection selection)
        {
            // While the navigation pane has keyboard focus (accFocus not null) the handler does
            // nothing, so the ribbon is not refreshed while the user works in that pane.
            if (selection.Document.CommandBars["Navigation"].accFocus == null)
            {
                // Caches the selection, then derives the delete-comment flag and the protected
                // flag. The three insert buttons are enabled exactly when the selection is not
                // protected, and a full Invalidate makes Office read the new values.
                UpdateSelectionAndStyling(selection);
                ButtonDeleteLockedSemanticCommenGetEnabledCallbackValue = IsSemanticCommentSelected(selection);
                m_currentSelectionIsProtected = IsCurrentSelectionProtected();
                InsertPaginationGetEnabled_CallbackValue = !m_currentSelectionIsProtected;
                ButtonInsertVersGetEnabled_CallbackValue = !m_currentSelectionIsProtected;
                ButtonInsertBibleGetEnabled_CallbackValue = !m_currentSelectionIsProtected;
                RibbonUI.Invalidate();
            }
        }

        public bool IsCurrentSelectionProtected()
        {
            // Starts from true, so a missing selection or a COM error counts as protected and
            // blocks insertion.
            bool isProtected = true;
            try
            {
                Range range = WordApplication?.Selection?.Range;
                if (range != null)
                {
                    // Calculate is called on the range before the forms-protection test reads it.
                    range.Calculate();
                    isProtected = RangeInfo.IsProtectedForFormsInternal(range);
                }
            }
            catch (COMException exception)
            {
                Logger.Error(exception);
            }
            return isProtected;
        }

        public bool IsSemanticCommentSelected(Selection selection)
        {
            bool isSelected = false;
            try
            {
                // True when the selection's range has one or more comments. A COM error is logged
                // at debug level and counts as no comment.
                if (selection != null && selection.Range?.Comments?.Count > 0)
                {
                    isSelected = true;
                }
            }
            catch (COMException exception)
            {
                Logger.Debug(exception);
            }
            return isSelected;
        }

        private void ActivateMainTab(Microsoft.Office.Core.IRibbonUI ribbonUI)
        {
            // Switches to the tab whose id is "eEdiceTab" in the ribbon XML.
            ribbonUI.ActivateTab("eEdiceTab");
        }

        public void Dispose()
        {
            // Null-conditional calls let Dispose run even when AttachApplication or the dialogs
            // never ran.
            m_semanticCommentSettingsForm?.Dispose();
            m_loadImageCallbackValue?.Dispose();
            m_viewEntryRepository?.Dispose();
            m_commandRepository?.Dispose();
            m_staticTextsRepository?.Dispose();
            // Windows that are still open are closed instead of disposed.
            m_aboutWindow?.Close();
            m_addInSettingsWindow?.Close();
            m_checkForUpdateWindow?.Close();
            m_backgroundCheckForUpdateWindow?.Close();
        }

        private void SetVisibility(List<NonPrintingView> nonPrintingViews, bool showNonPrintingView)
        {
            foreach (NonPrintingView view in nonPrintingViews)
            {
                SetVisibility(view, showNonPrintingView);
            }
        }

        private void SetVisibility(NonPrintingView item, bool isVisible)
        {
            // Without an attached application there is no window to change.
            if (CurrentApplication == null)
                return;

            SetVisibilityInWindow(item, isVisible, WordApplication.Application.ActiveWindow);
        }

        private void SetVisibilityInWindow(NonPrintingView item, bool isVisible, Microsoft.Office.Interop.Word.Window window)
        {
            Microsoft.Office.Interop.Word.View view = window.ActivePane.View;
            // ShowAll overrides the individual flags, so it is cleared first for a single flag to
            // take effect.
            view.ShowAll = false;
            switch (item.Type)
            {
                case NonPrintingCharacters.Paragraphs:
                    view.ShowParagraphs = isVisible;
                    return;

                case NonPrintingCharacters.Spaces:
                    view.ShowSpaces = isVisible;
                    return;

                case NonPrintingCharacters.Tabs:
                    view.ShowTabs = isVisible;
                    return;

                case NonPrintingCharacters.Fields:
                    view.ShowFieldCodes = isVisible;
                    return;

                case NonPrintingCharacters.Comments:
                    // Comment display is changed only when the document allows only revisions or
                    // has no protection. Under other protection types the comments setting stays
                    // as it is.
                    if (window.Document.ProtectionType == WdProtectionType.wdAllowOnlyRevisions
                        || window.Document.ProtectionType == WdProtectionType.wdNoProtection)
                    {
                        view.ShowComments = isVisible;
                    }
                    return;

                default:
                    // A view type outside the five handled ones throws.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void SetDefaultObjectsNonPrintingViews()
        {
            Microsoft.Office.Interop.Word.View view = WordApplication.Application.ActiveWindow.ActivePane.View;
            // A mark starts selected when ShowAll is on or its own flag is on. The ids match the
            // ribbon checkbox ids that ZobrazeniZnakuViditelnost looks up.
            bool showAll = view.ShowAll;
            m_nonPrintingViews.Add(new NonPrintingView("ZobrazeniZnakuVyberKonceOdstavcu", "Konce odstavců", showAll || view.ShowParagraphs, NonPrintingCharacters.Paragraphs));
            m_nonPrintingViews.Add(new NonPrintingView("ZobrazeniZnakuVyberMezery", "Mezery", showAll || view.ShowSpaces, NonPrintingCharacters.Spaces));
            m_nonPrintingViews.Add(new NonPrintingView("ZobrazeniZnakuVyberTabulatory", "Tabulátory", showAll || view.ShowTabs, NonPrintingCharacters.Tabs));
            m_nonPrintingViews.Add(new NonPrintingView("ZobrazeniZnakuVyberZvyrazneniPoli", "Zvýraznění polí", showAll || view.ShowFieldCodes, NonPrintingCharacters.Fields));
            m_nonPrintingViews.Add(new NonPrintingView("ZobrazeniZnakuVyberZvyrazneniKomentaru", "Zvýraznění komentářů", showAll || view.ShowComments, NonPrintingCharacters.Comments));
        }

        #endregion Application

        #region Bible

        public void InitializeBibleStructureItem()
        {
            // The structure is loaded once from the metadata manager and then reused.
            if (m_bibleStructure == null)
            {
                m_bibleStructure = m_resourceManager.BibleMetadataManager.BibleStructure;
            }

            // This first discards m_bible and tries the saved indexes. Any missing index leaves
            // m_bible null, and the block below then picks the first verse of the first chapter of
            // the first book.
            InitializeBibleStructureItemFromSavedData();

            if (m_bible == null)
            {
                m_bible = new BibleStructureItem();
                var bibleMetadataManager = m_resourceManager.BibleMetadataManager;
                m_bible.Book = bibleMetadataManager.BibleStructure.Books[0];
                m_bible.Chapter = bibleMetadataManager.BibleStructure.Books[0].Chapters[0];
                m_bible.Verse = bibleMetadataManager.BibleStructure.Books[0].Chapters[0].Verses[0];
            }
        }

        /// <summary>
        /// Initializes the bible structure item from saved data.
        /// </summary>
        private void InitializeBibleStructureItemFromSavedData()
        {
            // Reads the three indexes from custom settings, which SetData(BibleStructureItem)
            // writes. A missing book index returns at once with m_bible null.
            m_bible = null;
            var bookIndex = m_settingsManager.CustomSettingsManager.GetValue(Resources.CustomProperty_BibleBookIndex);
            if (bookIndex == null)
                return;
            m_bible = new BibleStructureItem();
            // int.Parse throws on a stored value that is not a number, and an index past the list
            // end throws too. Neither case is caught here.
            m_bible.Book = m_resourceManager.BibleMetadataManager.BibleStructure.Books[int.Parse(bookIndex)];

            var chapterIndex = m_settingsManager.CustomSettingsManager.GetValue(Resources.CustomProperty_BibleChapterIndex);
            // A book without a saved chapter is discarded entirely, so a partial position is never
            // kept.
            if (chapterIndex == null)
            {
                m_bible = null;
                return;
            }
            m_bible.Chapter = m_resourceManager.BibleMetadataManager.BibleStructure.Books[m_bible.Book.Index].Chapters[int.Parse(chapterIndex)];

            var verseIndex = m_settingsManager.CustomSettingsManager.GetValue(Resources.CustomProperty_BibleVerseIndex);
            if (verseIndex == null)
            {
                m_bible = null;
                return;
            }
            m_bible.Verse = m_resourceManager.BibleMetadataManager.BibleStructure.Books[m_bible.Book.Index].Chapters[m_bible.Chapter.Index].Verses[int.Parse(verseIndex)];
        }

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="bibleStructureItem">BibleStructureItem</param>
        private void SetData(BibleStructureItem bibleStructureItem)
        {
            // Stores the three indexes as strings, then SaveData persists them. This copy is
            // separate from the NextBible document property.
            m_settingsManager.CustomSettingsManager.SetValue(Resources.CustomProperty_BibleBookIndex, bibleStructureItem.Book.Index.ToString(), null);
            m_settingsManager.CustomSettingsManager.SetValue(Resources.CustomProperty_BibleChapterIndex, bibleStructureItem.Chapter.Index.ToString(), null);
            m_settingsManager.CustomSettingsManager.SetValue(Resources.CustomProperty_BibleVerseIndex, bibleStructureItem.Verse.Index.ToString(), null);
            m_settingsManager.CustomSettingsManager.SaveData();
        }

        private void InsertFormattedText(BibleStructureItem bibleStructureItem)
        {
            // The returned range info is not used.
            WordApplication.GetSelectionRangeInfo();

            var textInfo = new List<FormattedTextInfo>();
            // Five segments: the book label and a space, the chapter label and a comma, the verse
            // label, then two spaces in standard font. Example: chapter label "3" and verse "16"
            // give "3,16" followed by two spaces.
            textInfo.Add(new FormattedTextInfo($"{bibleStructureItem.Book.Label} ", Resources.StyleName_BibleZkratkaKnihy));
            textInfo.Add(new FormattedTextInfo($"{bibleStructureItem.Chapter.Label},", Resources.StyleName_BibleCisloKapitoly));
            textInfo.Add(new FormattedTextInfo($"{bibleStructureItem.Verse.Label}", Resources.StyleName_BibleCisloVerse));
            textInfo.Add(new FormattedTextInfo(" ", Resources.StyleName_Standardni_pismo));
            textInfo.Add(new FormattedTextInfo(" ", Resources.StyleName_Standardni_pismo));

            try
            {
                // A protected selection throws SelectionProtectedException, and the method stops
                // without tidying.
                InsertFormattedText(textInfo);
            }
            catch (SelectionProtectedException)
            {
                return;
            }

            // The tidy step checks the text after the insertion point. If the range end cannot
            // grow, the caret is at the document end and both spaces stay. Otherwise the character
            // at save+1 is tested.
            Range currentSelection = CurrentSelection.Range;
            Range x = currentSelection.Duplicate;
            int save = x.End;
            x.End = x.End + 2;
            if (x.End != save)
            {
                x.Start = save + 1;
                // If that character is whitespace or empty, the stored selection range is extended
                // one character back, over the last inserted space, and selected.
                if (String.IsNullOrWhiteSpace(x.Text))
                {
                    currentSelection.Start = currentSelection.Start - 1;
                    currentSelection.Select();
                    return;
                }
                // Otherwise the range is moved onto the last inserted character and emptied,
                // leaving one space between the mark and the following text.
                x.End = save;
                x.Start = save - 1;
                x.Text = "";
            }
        }

        public string NextBiblePropertyName { get { return NEXT_BIBLE_PROPERTY_NAME; } }

        #region Implementation of IBibleImplementationContract

        /// <summary>
        /// Vloží aktuální <see cref="BibleStructureItem"/> do dokumentu.
        /// </summary>
        public string InsertBibleNumber()
        {
            InsertFormattedText(m_bible);

            // Returns the three labels separated by spaces, for example "Book 3 16".
            return m_bible.Book.Label + " " + m_bible.Chapter.Label + " " + m_bible.Verse.Label;
        }

        public string ResetBibleNumberToDefault()
        {
            // Resets to the first verse of the first chapter of the first book. The resource
            // manager is created here when this runs before AttachApplication.
            m_bible = new BibleStructureItem();
            if (m_resourceManager == null)
                m_resourceManager = ResourceManager.Factory.Create(RESOURCE_ASSEMBLY_NAME_E_EDICE,
                    E_EDICE_RESOURCES_STYLES_NAME,
                    E_EDICE_RESOURCES_SEMANTIC_COMMENT_ITEMS_NAME,
                    E_EDICE_BIBLE_BOOKS_METADATA_NAME);
            var bibleMetadataManager = m_resourceManager.BibleMetadataManager;
            m_bible.Book = bibleMetadataManager.BibleStructure.Books[0];
            m_bible.Chapter = bibleMetadataManager.BibleStructure.Books[0].Chapters[0];
            m_bible.Verse = bibleMetadataManager.BibleStructure.Books[0].Chapters[0].Verses[0];

            return m_bible.Book.Label + " " + m_bible.Chapter.Label + " " + m_bible.Verse.Label;
        }

        /// <summary>
        /// Loads the next bible number.
        /// </summary>
        /// <param name="doc">The doc.</param>
        public string LoadNextBibleNumber(Microsoft.Office.Interop.Word.Document doc)
        {
            // When the property exists it is read as "book|chapter|verse". Any parsing or index
            // error is logged and the position falls back to the default.
            if (DocumentCustomPropertyTools.Exist(doc, NEXT_BIBLE_PROPERTY_NAME))
            {
                var property = (doc.CustomDocumentProperties as Microsoft.Office.Core.DocumentProperties)[NEXT_BIBLE_PROPERTY_NAME];
                var arr = ((string)property.Value).Split('|');
                // Makes sure the resource manager exists before indexing its metadata.
                if (m_resourceManager == null)
                    ResetBibleNumberToDefault();
                try
                {
                    m_bible = new BibleStructureItem();
                    m_bible.Book = m_resourceManager.BibleMetadataManager.BibleStructure.Books[int.Parse(arr[0])];
                    m_bible.Chapter = m_resourceManager.BibleMetadataManager.BibleStructure.Books[m_bible.Book.Index].Chapters[int.Parse(arr[1])];
                    m_bible.Verse = m_resourceManager.BibleMetadataManager.BibleStructure.Books[m_bible.Book.Index].Chapters[m_bible.Chapter.Index].Verses[int.Parse(arr[2])];
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    ResetBibleNumberToDefault();
                }
            }
            else
            {
                ResetBibleNumberToDefault();
            }

            return m_bible.Book.Label + " " + m_bible.Chapter.Label + " " + m_bible.Verse.Label;
        }

        /// <summary>
        /// zapíšeme/uložíme následující Bible
        /// </summary>
        /// <param name="doc">The doc.</param>
        public string SaveNextBibleNumber(Microsoft.Office.Interop.Word.Document doc)
        {
            if (DocumentCustomPropertyTools.Exist(doc, NEXT_BIBLE_PROPERTY_NAME))
            {
                // Example: indexes 0, 2 and 15 are stored as "0|2|15". Update is used when the
                // property exists and Add when it does not.
                DocumentCustomPropertyTools.Update(doc, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, NEXT_BIBLE_PROPERTY_NAME,
                    $"{m_bible.Book.Index}|{m_bible.Chapter.Index}|{m_bible.Verse.Index}");
            }
            else
            {
                DocumentCustomPropertyTools.Add(doc, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, NEXT_BIBLE_PROPERTY_NAME,
                    $"{m_bible.Book.Index}|{m_bible.Chapter.Index}|{m_bible.Verse.Index}");
            }
            return m_bible.Book.Label + " " + m_bible.Chapter.Label + " " + m_bible.Verse.Label;
        }

        /// <summary>
        /// Increments the bible number.
        /// </summary>
        public string IncrementBibleNumber()
        {
            // Returns an empty string and changes nothing while the position or the structure is
            // not loaded.
            if (m_bible == null || m_bibleStructure == null)
                return string.Empty;

            // This moves to the next verse, then to the first verse of the next chapter, then to
            // the start of the next book. At the last verse of the last book the position stays
            // unchanged. Example: the last verse of chapter 3 moves to chapter 4, verse index 0.
            // A chapterless book has its one verse only, so the next one is in the next book.
            if (m_bibleStructure.Books[m_bible.Book.Index].Chapters.Count > 0
                && m_bible.Verse.Index < m_bibleStructure.Books[m_bible.Book.Index].Chapters[m_bible.Chapter.Index].Verses.Count - 1)
            {
                m_bible.Verse = m_bibleStructure.Books[m_bible.Book.Index].Chapters[m_bible.Chapter.Index].Verses[m_bible.Verse.Index + 1];
            }
            else if (m_bible.Chapter.Index < m_bibleStructure.Books[m_bible.Book.Index].Chapters.Count - 1)
            {
                m_bible.Chapter = m_bibleStructure.Books[m_bible.Book.Index].Chapters[m_bible.Chapter.Index + 1];

                // The new chapter comes from the structure and is cast to BibleChapter to reach
                // its Verses list.
                m_bible.Verse = ((BibleChapter)m_bible.Chapter).Verses[0];
            }
            else if (m_bible.Book.Index < m_bibleStructure.Books.Count - 1)
            {
                m_bible.Book = m_bibleStructure.Books[m_bible.Book.Index + 1];
                // A chapterless book gets chapter 1 and verse 1, as the book dropdown gives it.
                m_bible.Chapter = m_bibleStructure.Books[m_bible.Book.Index].Chapters.FirstOrDefault() ?? new BibleChapter(1);
                m_bible.Verse = ((BibleChapter)m_bible.Chapter).Verses.FirstOrDefault() ?? new BibleVerse(1);
            }
            // Returns the labels of the new position, or of the unchanged one at the last verse of
            // the last book.
            return m_bible.Book.Label + " " + m_bible.Chapter.Label + " " + m_bible.Verse.Label;
        }

        #endregion Implementation of IBibleImplementationContract

        #region Private method

        private string SetConstantStringWidth(string name)
        {
            // Labels are padded or cut to 25 characters.
            int constantLength = 25;
            return SetConstantStringWidth(name, constantLength);
        }

        private string SetConstantStringWidth(string name, int maxLength)
        {
            if (name == null)
                return "(neznámý)";

            // Pads with spaces up to maxLength. Example: "abc" becomes "abc" followed by 22
            // spaces, 25 characters in all.
            var reShort = $"{name}{new string(' ', maxLength > name.Length ? maxLength - name.Length : 0)}";
            // A longer name keeps its first maxLength minus 1 characters and ends with '…'.
            // Example: a 30-character name becomes 24 characters plus '…', 25 in all. A null name
            // gives "(neznámý)".
            if (reShort.Length > maxLength)
                reShort = $"{reShort.Substring(0, maxLength - 1)}…";

            return reShort;
        }

        #endregion Private method

        #endregion Bible

        #region Emendation

        public void InsertEmendation()
        {
            // Emendation needs selected text. A caret only shows an info message.
            if (WordApplication.GetSelectionRangeInfo().IsCollapsed)
            {
                Dialogs.ShowMessage(Resources.Selection_IsCollapsedInfo, null, Resources.InsertEmendation_Caption, DialogType.Info);
                return;
            }
            string selectedText = WordApplication.Selection.Text;
            // The selected text is copied and its final whitespace character, such as a paragraph
            // mark, is turned into a space.
            string emendationText = PrepareEmendation(selectedText);
            UndoRecord undoRecord = WordApplication.Application.UndoRecord;
            undoRecord.StartCustomRecord(Resources.InsertEmendation_Caption);
            // The selection is collapsed to its end and the copy inserted after it. Word's
            // InsertAfter extends the selection over the new text, so ApplyStyle then styles only
            // the copy.
            WordApplication.Selection.Collapse(WdCollapseDirection.wdCollapseEnd);
            WordApplication.Selection.InsertAfter(emendationText);
            WordApplication.ApplyStyle(Resources.StyleNameLocal_Pramen);
            undoRecord.EndCustomRecord();
        }

        private string PrepareEmendation(string text)
        {
            // Null and empty text are returned unchanged.
            if (text == null)
                return null;
            if (text.Length == 0)
                return text;
            int lastIndex = text.Length - 1;
            // Example: "word\r" becomes "word ". Text that does not end in whitespace is returned
            // as it is.
            if (Char.IsWhiteSpace(text[lastIndex]))
            {
                return $"{text.Substring(0, lastIndex)} ";
            }
            return text;
        }

        #endregion Emendation

        /// <summary>
        /// The current selection of the application.
        /// </summary>
        public Selection CurrentSelection
        {
            get
            {
                // Caches the Selection. UpdateSelectionAndStyling replaces the cached object on
                // selection changes and style actions.
                if (m_selection == null)
                    m_selection = CurrentApplication.Selection;
                return m_selection;
            }
        }

        #region BackgroundUpdate

        public void BackgroundCheckForUpdate()
        {
            var registryKey = RegistryKey.Factory.Build(Microsoft.Win32.RegistryHive.CurrentUser,
                        Resources.Registry_Sablona_eEdice_KeyPath);
            // The background check is controlled by a registry value. "disabled" skips it,
            // "snooze" skips it for 7 days after the stored date, and any other value checks now.
            var registryBackgroundUpdate = Reader.ReadStringValue(registryKey, Resources.Registry_BackgroundUpdate);
            if (string.Equals("disabled", registryBackgroundUpdate, StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }
            if (string.Equals("snooze", registryBackgroundUpdate, StringComparison.CurrentCultureIgnoreCase))
            {
                var dateString = Reader.ReadStringValue(registryKey, Resources.Registry_BackgroundUpdateSnooze);
                // Example: a snooze date of the 1st means checks are skipped until the end of the
                // 8th. DateTime.Parse throws if the stored date is missing or unreadable.
                var snoozeDate = DateTime.Parse(dateString);
                var recheckDateTime = snoozeDate.AddDays(7);
                if (DateTime.Compare(DateTime.Now, recheckDateTime) <= 0)
                {
                    return;
                }
            }

            String currentVersion = AssemblyUtil.GetExecutingAssemblyVersion();
            Bradavex.Welrodor.Software.Updating.SoftwareVersion installedVersion = AssemblyUtil.ParseAssemblyVersion(currentVersion);

            var content = new Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms.CheckForUpdates("Aktualizace eEdice");

            m_backgroundCheckForUpdateWindow = new System.Windows.Window()
            {
                Width = 310,
                Height = 340,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                ResizeMode = System.Windows.ResizeMode.NoResize,
                Topmost = true,
                Title = "Kontrola aktualizací eEdice.",
                Content = content,
            };
            // The window starts hidden. Closing reactivates shortcuts, which are switched off only
            // when an update is found.
            m_backgroundCheckForUpdateWindow.Closing += (sender, args) =>
            {
                m_shortcutManager.ReactivateShortcuts();
            };
            new Bradavex.Welrodor.Software.Updating.SoftwareUpdateChecker(
                new Bradavex.Welrodor.Software.Updating.WebserviceUpdaterCheckProvider(),
                result =>
                {
                    // Waits two seconds on the checker's callback thread before it handles the
                    // result.
                    System.Threading.Thread.Sleep(2000);
                    // Check method may be called on any thread. It's need to switch contexts to display result.
                    if (result.Version.CompareTo(installedVersion) > 0)
                    {
                        content.Dispatcher.Invoke((Action)(() =>
                        {
                            content.Data(
                                "Je k dispozici nová verze eEdice.\n(" + result.Version.ToString() +
                                ")\n" + "Aktuální verze je " + installedVersion.ToString());
                            var fd = new System.Windows.Documents.FlowDocument();
                            var head = new System.Windows.Documents.Paragraph();
                            head.FontSize = 24;
                            head.Inlines.Add(new System.Windows.Documents.Run("Přehled změn"));
                            head.Margin = new Thickness(0);
                            fd.Blocks.Add(head);
                            var releaseNotes = new System.Windows.Documents.Paragraph();
                            releaseNotes.Inlines.Add(new System.Windows.Documents.Run(result.Description));
                            releaseNotes.Margin = new Thickness(0);
                            fd.Blocks.Add(releaseNotes);
                            content.VersionDescriptionText.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
                            content.VersionDescriptionText.Document = fd;
                            content.SetUpdateAvailable();  //generate link to download site
                        }));
                        // Shortcuts are switched off before the window is shown through the
                        // add-in's dispatcher, and they come back in the Closing handler.
                        m_shortcutManager.DeactivateShortcuts();
                        Globals.ThisAddIn.Dispatcher.Invoke((Action)(() =>
                            {
                                m_backgroundCheckForUpdateWindow.Show();
                            }));
                    }
                    else
                    {
                        //current version
                        content.Dispatcher.Invoke((Action)(() =>
                        {
                            // When no update is found, the window, which was never shown, is
                            // closed on its dispatcher.
                            m_backgroundCheckForUpdateWindow.Close();
                        }));
                    }
                },
                reason =>
                {
                    // A failed background check closes the window without any message.
                    content.Dispatcher.Invoke((Action)(() =>
                    {
                        m_backgroundCheckForUpdateWindow.Close();
                    }));
                }
            ).Check();
        }

        #endregion BackgroundUpdate

        #region Pagination

        #region Implementation of IPaginationImplementationContract

        public string NextPaginationPropertyName { get { return NEXT_PAGINATION_PROPERTY_NAME; } }

        /// <summary>
        /// Vloží aktuální <see cref="Page"/> do dokumentu.
        /// </summary>
        public bool InsertPaginationNumber()
        {
            // Three checks come before any insertion: a page must exist, its number must exist,
            // and the number must be above zero. Each failure is logged, shown as a warning and
            // returns false, which makes the caller reset the counter.
            if (m_pageNumber == null)
            {
                var msg = "m_pageNumber is null.";
                Logger.Warn(new EEdiceException(msg), msg);
                Dialogs.ShowMessage("Není zadané číslo a formát stránkování.", null, PaginationGroupName, DialogType.Warning);
                return false;
            }
            if (m_pageNumber.Cislo == null)
            {
                string msg = "Zadejte prosím číslo stránky";
                Logger.Warn(new EEdiceException(msg), msg);
                Dialogs.ShowMessage(msg, null, PaginationGroupName, DialogType.Warning);
                return false;
            }
            if (m_pageNumber.Cislo.Hodnota <= 0)
            {
                string msg = "Číslo stránky musí být větší než nula";
                Logger.Warn(new EEdiceException(msg), msg);
                Dialogs.ShowMessage(msg, null, PaginationGroupName, DialogType.Warning);
                return false;
            }

            // A duplicate of the selection is used to read the character before the insertion
            // point. Position 0 has no previous character, so nothing is inserted there.
            Range x = CurrentSelection.Range.Duplicate;
            x.Calculate();
            int prev = x.Start;
            if (prev == 0)
                return false; // nemůžeme vložit číslo před začátek dokumentu
            Range r = WordApplication.ActiveDocument.Range(x.Start - 1, prev);
            // While the one-character range reads back as null, it is widened one more character
            // backwards, with a 1 ms sleep between tries.
            while (r.Text == null)
            {
                System.Threading.Thread.Sleep(1);
                r = WordApplication.ActiveDocument.Range(r.Start - 1, prev);
            }
            var searchedPreviousChar = r.Text;

            var textInfo = new List<FormattedTextInfo>();
            textInfo.Add(new FormattedTextInfo($"{m_pageNumber.Oznaceni}", Resources.StyleName_Foliace));

            // If the previous character is whitespace (but not empty), an extra space in the
            // foliation style follows the mark.
            if (String.IsNullOrWhiteSpace(searchedPreviousChar) && !String.IsNullOrEmpty(searchedPreviousChar))
            {
                textInfo.Add(new FormattedTextInfo(" ", Resources.StyleName_Foliace));
            }
            // The final space is in standard font, so typing after the mark does not continue in
            // the foliation style.
            textInfo.Add(new FormattedTextInfo(" ", Resources.StyleName_Standardni_pismo));

            try
            {
                // A protected selection stops the insertion and returns false.
                InsertFormattedText(textInfo);
            }
            catch (SelectionProtectedException)
            {
                return false;
            }

            // Same tidy step as the Bible and note insertions: at the document end both spaces
            // stay. Otherwise whitespace at save+1 makes the range extend one character back and
            // be selected, and other text there makes the last inserted space be removed.
            Range actualSelection = CurrentSelection.Range;
            actualSelection.Calculate();
            Range save = actualSelection.Duplicate;
            int end = save.End;
            save.End = save.End + 2;
            if (save.End != end)
            {
                save.Start = end + 1;
                if (String.IsNullOrWhiteSpace(save.Text))
                {
                    actualSelection.Start--;
                    actualSelection.Select();
                }
                else
                {
                    save.End = end;
                    save.Start = end - 1;
                    save.Text = String.Empty;
                }
            }
            // True means a mark was inserted, and the caller then advances to the next page.
            return true;
        }

        /// <summary>
        /// Resets the number to default.
        /// </summary>
        public string ResetPaginationNumberToDefault()
        {
            // The default is the Folio format with its default page. The ribbon value is set to
            // that page's mark so a later format change rebuilds from it, and the reset is saved
            // to the document.
            m_formatKnihy = DEFAULT_PAGINATION_FORMAT;
            m_pageNumber = PaginationHelper.DejVychoziStranku(m_formatKnihy);
            m_paginationRibbonValue = m_pageNumber.Oznaceni;
            SaveNextPaginationNumber(WordApplication.ActiveDocument);
            return m_paginationRibbonValue;
        }

        /// <summary>
        /// Loads the next pagination number.
        /// </summary>
        /// <param name="doc">The doc.</param>
        public string LoadNextPaginationNumber(Microsoft.Office.Interop.Word.Document doc)
        {
            DocumentProperty property = null;
            try
            {
                // A missing property shows up as KeyNotFoundException and resets to default. Other
                // listed exceptions are logged and leave property null, which also resets below.
                property = DocumentCustomPropertyTools.Get(doc, NEXT_PAGINATION_PROPERTY_NAME);
            }
            catch (KeyNotFoundException)
            {
                return ResetPaginationNumberToDefault();
            }
            catch (ArgumentNullException e)
            {
                Logger.Error(e);
            }
            catch (NullReferenceException exception)
            {
                Logger.Error(exception);
            }
            if (property == null)
            {
                return ResetPaginationNumberToDefault();
            }
            // Only a string property is accepted. Any other type resets to default.
            if (property.Type != Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString)
            {
                return ResetPaginationNumberToDefault();
            }
            // The value must be "mark|format" with exactly two parts. Example: "X|2" gives the
            // format (PaginationFormatKnihy)2 and a page built from "X".
            var arr = ((string)property.Value).Split('|');
            if (arr.Length != 2)
            {
                Logger.Warn("Document property with next pagination is not in valid format.");
                return ResetPaginationNumberToDefault();
            }
            var pom = arr[0];
            if (int.TryParse(arr[1], out int number))
            {
                // The integer is cast to the enum without a range check, and DejStranku is not
                // wrapped, so an exception from it reaches the caller.
                m_formatKnihy = (PaginationFormatKnihy)number;
                m_pageNumber = PaginationHelper.DejStranku(pom, m_formatKnihy);
            }
            else
            {
                Logger.Warn("Cannot parse \"FormatKnihy\".");
                return ResetPaginationNumberToDefault();
            }
            return m_pageNumber.Oznaceni;
        }

        /// <summary>
        /// Saves the next pagination number.
        /// </summary>
        /// <param name="doc">The doc.</param>
        public string SaveNextPaginationNumber(Microsoft.Office.Interop.Word.Document doc)
        {
            // Stored as the page mark, '|' and the format's integer value. When Update returns
            // false the property is added instead.
            if (DocumentCustomPropertyTools.Update(doc, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, NEXT_PAGINATION_PROPERTY_NAME, m_pageNumber.Oznaceni + "|" + ((int)m_formatKnihy).ToString()))
            {
                return m_pageNumber.Oznaceni;
            }
            else
            {
                DocumentCustomPropertyTools.Add(doc, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, NEXT_PAGINATION_PROPERTY_NAME, m_pageNumber.Oznaceni + "|" + ((int)m_formatKnihy).ToString());
                return m_pageNumber.Oznaceni;
            }
        }

        /// <summary>
        /// Increments the pagination number.
        /// </summary>
        public string IncrementPaginationNumber()
        {
            // A null page is logged and reset to default, and an empty string is returned instead
            // of a mark.
            if (m_pageNumber == null)
            {
                Logger.Warn("Trying to increment pagination page number, but current value is null.");
                ResetPaginationNumberToDefault();
                return String.Empty;
            }

            try
            {
                // If computing the next page throws, the error is logged, the page stays unchanged
                // and an empty string is returned.
                m_pageNumber = m_pageNumber.Nasledujici();
            }
            catch (Exception exception)
            {
                Logger.Error(exception, "Exception occured while incrementing pagination number.");
                return String.Empty;
            }

            return m_pageNumber.Oznaceni;
        }

        /// <summary>
        /// Decreases the pagination number.
        /// </summary>
        public string DecrementPaginationNumber()
        {
            if (m_pageNumber == null)
            {
                Logger.Warn("Trying to decrement pagination page number, but current value is null.");
                ResetPaginationNumberToDefault();
                return String.Empty;
            }
            try
            {
                // If computing the previous page throws, a page with no text in the current format
                // replaces it.
                m_pageNumber = m_pageNumber.Predchozi();
            }
            catch (Exception)
            {
                m_pageNumber = PaginationHelper.DejStranku(null, m_formatKnihy);
                return m_pageNumber.Oznaceni;
            }
            // A previous page numbered zero or less is also replaced by that same page, so the
            // counter does not go below the first page.
            if (m_pageNumber.Cislo <= 0)
            {
                //následující číslo bylo 0
                m_pageNumber = PaginationHelper.DejStranku(null, m_formatKnihy);
            }
            return m_pageNumber.Oznaceni;
        }

        #endregion Implementation of IPaginationImplementationContract

        /// <summary>
        /// Book format of the current page. It selects the pagination dropdown item and is stored
        /// next to the mark in NextPagination.
        /// </summary>
        PaginationFormatKnihy m_formatKnihy;

        /// <summary>
        /// Current page that the next insertion uses. Null until a load, reset, edit or format
        /// choice creates it.
        /// </summary>
        PaginationHelper m_pageNumber;

        /// <summary>
        /// Last text typed into the pagination box. A format change rebuilds the page from it.
        /// </summary>
        private string m_paginationRibbonValue;

        #region Const

        public const string PaginationGroupName = "Paginace";
        /// <summary>
        /// Text the pagination box shows until a page exists, and the source of the first Folio
        /// page.
        /// </summary>
        private const string DEFAULT_PAGINATION_VALUE = "1r";
        private const PaginationFormatKnihy DEFAULT_PAGINATION_FORMAT = PaginationFormatKnihy.Folio;
        /// <summary>
        /// Id of the Folio item in the pagination dropdown.
        /// </summary>
        private const string DEFAULT_PAGINATION_SELECTED_ID = "PaginaceNabidkaFolio";
        private const string NEXT_PAGINATION_PROPERTY_NAME = "NextPagination";

        #endregion Const

        #region Pagination Ribbon Actions

        private void EditPaginationNumber(string text)
        {
            try
            {
                // The typed text is parsed on its own, and the page's format replaces
                // m_formatKnihy, so typing a mark can switch the dropdown to another format.
                m_pageNumber = Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani.Stranka.DejStranku(text);
                m_formatKnihy = m_pageNumber.FormatKnihy;
                SaveNextPaginationNumber(WordApplication.ActiveDocument);
                RibbonUI.Invalidate();
            }
            catch (Exception exception)
            {
                // A parse failure shows an error and leaves the previous page and format
                // unchanged.
                Dialogs.ShowMessage("Zadaný údaj nebyl rozpoznán jako označení stránky. Zkontrolujte, jestli je text zadán správně.", null, "Stránkování", DialogType.Error);
                Console.WriteLine(exception);
            }
            // If no page existed before a failed parse, a second warning follows.
            if (m_pageNumber == null)
            {
                Dialogs.ShowMessage("Zadaný údaj nebyl rozpoznán jako paginace. Zkontrolujte, jestli je text zadán správně.", null, PaginationGroupName, DialogType.Warning);
            }
        }

        private void SetData(PaginationHelper pagebreakNumber)
        {
            // Stores the mark and the format name in custom settings. This copy is separate from
            // the NextPagination document property.
            m_settingsManager.CustomSettingsManager.SetValue(Resources.CustomProperty_PaginationValue, pagebreakNumber.Oznaceni, null);
            m_settingsManager.CustomSettingsManager.SetValue(Resources.CustomProperty_PaginationType, pagebreakNumber.FormatKnihy.ToString(), null);
            m_settingsManager.CustomSettingsManager.SaveData();
        }

        #endregion Pagination Ribbon Actions

        #endregion Pagination

        #region ShowCommentsView

        private string ControlKeyHumanReadable(int commandControlKey)
        {
            switch (commandControlKey)
            {
                // Only three modifier combinations get a label. Example: Shift|Control gives "Ctrl
                // + Shift". Anything else, such as Alt alone, gives an empty string.
                case (int)ControlKey.Control:
                    return "Ctrl";

                case (int)(ControlKey.Alt | ControlKey.Control):
                    return "Ctrl + Alt";

                case (int)(ControlKey.Shift | ControlKey.Control):
                    return "Ctrl + Shift";

                default:
                    return string.Empty;
            }
        }

        private void GetDedicationsMenu_CallbackImplementation(IRibbonControl control)
        {
            if (string.IsNullOrEmpty(m_dedicationsMenuXml))
            {
                // The menu is built once, for dynamicMenu, in the customUI namespace, and cached
                // in m_dedicationsMenuXml. Texts added to the repository later do not appear until
                // the cache is empty again.
                var ns = ((XNamespace)"http://schemas.microsoft.com/office/2006/01/customui");
                var menu = new XElement(ns + "menu",
                                new XAttribute("xmlns", ns));
                // Buttons are numbered 1, 2, 3 in repository order. The tag is the text id that
                // InsertDedication looks up.
                var counter = 1;
                // Only ids starting with "dedication_" become buttons. The tag keeps the full id
                // so InsertDedication can look it up.
                foreach (var id in m_staticTextsRepository.GetTextIds())
                {
                    if (id.StartsWith("dedication_"))
                    {
                        var dedication = m_staticTextsRepository.GetTextById(id);
                        menu.Add(new XElement(ns + "button",
                                    new XAttribute("id", String.Format("eEdice_pup_Tools_mnu_Dedication_{0}", counter)),
                                    new XAttribute("label", "vložit dedikaci: " + dedication.Label),
                                    new XAttribute("tag", id),
                                    new XAttribute("onAction", "InsertDedication_Callback"),
                                    new XAttribute("description", "Vložit dedikaci: " + dedication.Label),
                                    new XAttribute("getScreentip", "ToolsGetScreentip_Callback")
                                    ));
                        counter++;
                    }
                }

                try
                {
                    // Serializing the menu is guarded. On failure the cache stays empty, so the
                    // next request builds the menu again.
                    m_dedicationsMenuXml = menu.ToString();
                }
                catch (Exception exception)
                {
                    System.Console.Error.WriteLine(exception.Message);
                }
            }
        }

        public bool HasActiveDocumentComments()
        {
            // A missing wrapper or a missing active document logs and reports no comments, so
            // dependent buttons stay disabled.
            if (WordApplication == null)
            {
                Logger.Error("Cannot check comments in document. WordApplication instance is null.");
                return false;
            }

            Microsoft.Office.Interop.Word.Document document = WordApplication.ActiveDocument;
            if (document == null)
            {
                Logger.Warn("Cannot check comments in document. ActiveDocument instance is null.");
                return false;
            }
            return HasComments(WordApplication.ActiveDocument);
        }

        private bool HasComments(Microsoft.Office.Interop.Word.Document document)
        {
            bool result = false;
            try
            {
                // Any exception while counting is logged and treated as no comments.
                result = document.Comments.Count > 0;
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }

            return result;
        }

        private void InsertSemanticCommentAction(Microsoft.Office.Core.IRibbonControl control)
        {
            UndoRecord undo = WordApplication.Application.UndoRecord;
            undo.StartCustomRecord("Vložení sémantického komentáře.");
            // Each click creates a new command with this ribbon and a new TemplateChecker, and the
            // command reads its item from the control.
            var action = new InsertSemanticCommentCommand(this, new TemplateChecker());
            action.InsertSemanticComment(control);
            undo.EndCustomRecord();
        }

        public ISemanticCommentItemManager SemanticCommentItemManager
        {
            get
            {
                // No null check: this needs the resource manager created in AttachApplication.
                return m_resourceManager.SemanticCommentItemManager;
            }
        }

        /// <summary>
        /// Check if any window has special comment pane opened.
        /// </summary>
        /// <returns>true if window has special comment pane opened</returns>
        private bool IsPaneCommentsOpen()
        {
            // Only the panes of the active window are checked for the special comments pane.
            foreach (Pane pane in WordApplication.Application.ActiveWindow.Panes)
            {
                if (pane.View.SplitSpecial == WdSpecialPane.wdPaneComments)
                    return true;
            }
            return false;
        }

        private void ShowCommentsViewOnAction(Microsoft.Office.Core.IRibbonControl control, bool pressed)
        {
            // The pane is toggled from its real state and the pressed argument is ignored. The
            // enabled field is set as well, although the enabled callback recomputes it from the
            // document's comments.
            if (IsPaneCommentsOpen())
            {
                Bradavex.Welrodor.Editing.TextProcessor.MsWord.UI.Util.SpecialPane.Factory.Create(WordApplication).HideSpecialPane();
                m_showCommentsViewGetEnabledCallbackValue = false;
            }
            else
            {
                Bradavex.Welrodor.Editing.TextProcessor.MsWord.UI.Util.SpecialPane.Factory.Create(WordApplication).ShowHorizontalCommentsPane();
                m_showCommentsViewGetEnabledCallbackValue = true;
            }

            // Invalidating this control makes Office re-read its label and pressed state.
            RibbonUI.InvalidateControl(control.Id);
        }

        #endregion ShowCommentsView

        #region VerseNumbering

        /// <summary>Id of the verse number edit box</summary>
        public const string VerseNumberControlId = "VersCislo";

        /// <summary>
        /// default value for verse number
        /// </summary>
        private const int DEFAULT_VERSE_NUMBER = 1;

        /// <summary>
        /// Name of document property for verse numbering.
        /// </summary>
        private const string NEXT_VERSE_PROPERTY_NAME = "NextVerse";

        /// <summary>
        /// Name of the document property that SaveNextVerseNumber and LoadNextVerseNumber use.
        /// </summary>
        public string NextVersePropertyName { get { return NEXT_VERSE_PROPERTY_NAME; } }

        #region Implementation of IVerseImplementationContract

        /// <summary>
        /// Podle aktuálního výběru vloží jedno nebo více označení veršů do dokumentu.
        /// </summary>
        public void InsertSingleVerse()
        {
            UndoRecord undo = WordApplication.Application.UndoRecord;
            undo.StartCustomRecord("Vložení čísla verše");
            // The number advances only after a successful insertion, but it is saved either way,
            // so the document property matches the edit box.
            if (InsertVerseNumber())
            {
                IncrementVerseNumber();
            }
            SaveNextVerseNumber(WordApplication.ActiveDocument);
            undo.EndCustomRecord();
            RibbonUI.InvalidateControl(VerseNumberControlId);
        }

        public void InsertMultipleVerses()
        {
            UndoRecord undo = WordApplication.Application.UndoRecord;
            undo.StartCustomRecord("Hromadné číslování veršů");

            // Batch numbering clears this add-in flag for the whole loop and sets it again after
            // all marks are inserted.
            Globals.ThisAddIn.UpdateVerseNumber = false;

            // Each paragraph of a duplicate of the selection is checked. Only paragraphs whose
            // style name is exactly "Vers" are numbered.
            foreach (Paragraph paragraph in CurrentSelection.Range.Duplicate.Paragraphs)
            {
                Range paragraphRange = paragraph.Range;
                String pomName = (paragraph.get_Style() as Microsoft.Office.Interop.Word.Style)?.NameLocal ?? string.Empty;
                if (!pomName.Equals("Vers"))
                    continue;

                // r covers the first run of uniform character formatting at the paragraph start,
                // and its style decides what comes next.
                Range r = paragraphRange.Duplicate;
                Microsoft.Office.Interop.Word.Style pomStyle;
                r.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseStart);
                r.MoveEnd(Microsoft.Office.Interop.Word.WdUnits.wdCharacterFormatting);
                pomStyle = r.get_Style() as Microsoft.Office.Interop.Word.Style;

                // Odstavec už číslo verše má
                if (pomStyle?.NameLocal?.Equals("cislo_verse") ?? true)
                    continue;

                // A paragraph that starts in the default font is numbered at its start unless it
                // is empty, that is, its first character is the paragraph mark. A failed insertion
                // here does not reset the counter.
                if ((pomStyle.NameLocal?.Equals(Resources.StyleName_Standardni_pismo, StringComparison.OrdinalIgnoreCase) ?? false)
                    || (pomStyle.NameLocal?.Equals(Resources.StyleName_Standardni_pismo_odstavce, StringComparison.OrdinalIgnoreCase) ?? false))
                {
                    r.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseStart);
                    r.End = r.End + 1;

                    if (r.Text == "\r")
                        continue;

                    r.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseStart);
                    r.Select();
                    if (InsertVerseNumber())
                    {
                        IncrementVerseNumber();
                    }
                    continue;
                }

                // Přeskočí paginaci, poznámky a biblické odkazy na začátku odstavce
                while (pomStyle.NameLocal.Equals(Resources.StyleName_Foliace)
                    || pomStyle.NameLocal.Contains("poznamka")
                    || pomStyle.NameLocal.Equals(Resources.StyleNameLocal_BibleCisloVerse)
                    || pomStyle.NameLocal.Equals(Resources.StyleNameLocal_BibleCisloKapitoly)
                    || pomStyle.NameLocal.Equals(Resources.StyleNameLocal_BibleZkratkaKnihy))
                {
                    // Skips runs styled as foliation, notes or Bible references, so the verse
                    // number goes after them.
                    r.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
                    r.MoveEnd(Microsoft.Office.Interop.Word.WdUnits.wdCharacterFormatting);
                    pomStyle = r.get_Style() as Microsoft.Office.Interop.Word.Style;
                }

                // If the character after the skipped runs is the paragraph mark, the paragraph is
                // left alone.
                r.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseStart);
                r.End = r.End + 1;
                if (!(r.Text == "\r"))
                {
                    r.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseStart);
                    r.Select();
                    if (InsertVerseNumber())
                    {
                        IncrementVerseNumber();
                    }
                    else
                    {
                        // A failed insertion here, for example a number below 1 or a protected
                        // range, resets the counter to 1.
                        ResetVerseNumberToDefault();
                    }
                }
            }
            // The number is saved once after the loop, and a single invalidate refreshes the edit
            // box.
            SaveNextVerseNumber(WordApplication.ActiveDocument);
            undo.EndCustomRecord();

            // Hlídá změnu čísla verše v klasickém prostředí. Při hromadném číslování je potřeba, aby se
            // nezvyšovalo číslo v nastavení po vkládání každé značky verše, ale až po vložení všech značek verše
            Globals.ThisAddIn.UpdateVerseNumber = true;
            RibbonUI.InvalidateControl(VerseNumberControlId);
        }

        /// <summary>
        /// Podle aktuálního výběru vloží číslo verše do dokumentu.
        /// </summary>
        public bool InsertVerseNumber()
        {
            // A number of zero or less is refused with a warning, and false is returned.
            if (m_verseNumber <= 0)
            {
                string msg = "Číslo verše musí být větší než nula";
                Logger.Warn(new EEdiceException(msg), msg);
                Dialogs.ShowMessage(msg, null, "Verš", DialogType.Warning);
                return false;
            }
            string verseNumberText = Convert.ToString(m_verseNumber);
            try
            {
                // Three segments: the number and one space in the poetry verse number style, then
                // one space in standard font.
                InsertFormattedText(new FormattedTextInfo(verseNumberText, Resources.StyleName_CisloVersePoezie));
                InsertFormattedText(new FormattedTextInfo(" ", Resources.StyleName_CisloVersePoezie));
                InsertFormattedText(new FormattedTextInfo(" ", Resources.StyleName_Standardni_pismo));
            }
            catch (SelectionProtectedException)
            {
                return false;
            }

            // Checks the character after the insertion point. If it is not a paragraph mark, the
            // last inserted space is deleted.
            Range currentSelection = CurrentSelection.Range.Duplicate;
            var save = currentSelection.End;
            currentSelection.End = save + 1;
            if (currentSelection.Text != "\r")
            {
                currentSelection.End = save;
                currentSelection.Start = save - 1;
                currentSelection.Text = string.Empty;
            }
            else
            {
                // At the end of a paragraph the range is moved back by one character, onto the
                // last inserted space, and selected.
                currentSelection.Start--;
                currentSelection.End--;
                currentSelection.Select();
            }
            return true;
        }

        /// <summary>
        /// Resets the number to default.
        /// </summary>
        public int ResetVerseNumberToDefault()
        {
            m_verseNumber = DEFAULT_VERSE_NUMBER;
            return m_verseNumber;
        }

        /// <summary>
        /// Loads the next verse number.
        /// </summary>
        /// <param name="doc">The doc.</param>
        public int LoadNextVerseNumber(Microsoft.Office.Interop.Word.Document doc)
        {
            DocumentProperty property = null;
            try
            {
                property = DocumentCustomPropertyTools.Get(doc, NEXT_VERSE_PROPERTY_NAME);
            }
            catch (KeyNotFoundException)
            {
                return ResetVerseNumberToDefault();
            }
            catch (ArgumentNullException e)
            {
                Logger.Error(e);
            }
            catch (NullReferenceException exception)
            {
                Logger.Error(exception);
            }

            if (property == null)
            {
                return ResetVerseNumberToDefault();
            }

            if (property.Type == Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeNumber)
            {
                // Only a numeric property is read, and its value is cast to int. Any other type
                // resets to 1.
                m_verseNumber = (int)property.Value;
            }
            else
            {
                return ResetVerseNumberToDefault();
            }
            return m_verseNumber;
        }

        /// <summary>
        /// Saves the next verse number.
        /// </summary>
        /// <param name="doc">The doc.</param>
        public int SaveNextVerseNumber(Microsoft.Office.Interop.Word.Document doc)
        {
            // Stored as a number property from the string form of the counter. When Update returns
            // false the property is added.
            if (DocumentCustomPropertyTools.Update(doc, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeNumber, NEXT_VERSE_PROPERTY_NAME, Convert.ToString(m_verseNumber)))
            {
                return m_verseNumber;
            }
            else
            {
                DocumentCustomPropertyTools.Add(doc, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeNumber, NEXT_VERSE_PROPERTY_NAME, Convert.ToString(m_verseNumber));
                return m_verseNumber;
            }
        }

        /// <summary>
        /// Increments the verse number.
        /// </summary>
        public int IncrementVerseNumber()
        {
            // The check keeps the increment from overflowing at int.MaxValue.
            if (m_verseNumber < int.MaxValue)
            {
                m_verseNumber++;
            }
            return m_verseNumber;
        }

        /// <summary>
        /// Decrements the verse number.
        /// </summary>
        public int DecrementVerseNumber()
        {
            // Stops at 1, so decrementing never reaches zero.
            if (m_verseNumber > 1)
            {
                m_verseNumber--;
            }
            return m_verseNumber;
        }
        #endregion
        #endregion VerseNumbering

        #region Controls setup

        #region IRibbon Extensibility interface methods

        /// <summary>
        /// Method to get XML Ribbon.
        /// </summary>
        /// <param name="ribbonID">A string containing the RibbonID passed from Office.</param>
        /// <returns>XML file for this <see cref="IRibbonExtensibility"/>.</returns>
        public string GetCustomUI(string ribbonID)
        {
            // Office calls this once to get the ribbon XML, which DynamicRibbon produces.
            return m_dynamicRibbon.GetRibbonXml();
        }

        #endregion IRibbon Extensibility interface methods

        /// <summary>
        /// Event by load ribbon activate tab.
        /// </summary>
        /// <param name="ribbonUI">XML ribbon file.</param>
        public void Ribbon_Load(Microsoft.Office.Core.IRibbonUI ribbonUI)
        {
            // The RibbonUI must be stored before any callback invalidates controls. The main tab
            // is then activated.
            RibbonUI = ribbonUI;
            ActivateMainTab(ribbonUI);
        }

        /// <summary>
        /// Takes the text typed into the verse or page number edit box.
        /// </summary>
        /// <param name="control"><see cref="IRibbonControl"/> editBoxCislo.</param>
        /// <param name="text">New text in edit field.</param>
        private void EditBoxOnChange_CallbackImplementation(IRibbonControl control, string text)
        {
            switch (control.Id)
            {
                case VerseNumberControlId:
                    {
                        // A verse number is accepted when it parses as an integer, including 0 and
                        // negatives, and is saved at once. Other text shows an error.
                        if (int.TryParse(text, out var number))
                        {
                            m_verseNumber = number;
                            SaveNextVerseNumber(WordApplication.ActiveDocument);
                            return;
                        }
                    }
                    Dialogs.ShowMessage("Zadaný údaj nebyl rozpoznán jako číslo verše. Zkontrolujte, jestli je text zadán správně.", null, "Číslo verše", DialogType.Error);
                    return;

                case "PaginaceCislo":
                    // The pagination dropdown later uses the typed text to rebuild the page in a
                    // newly chosen format.
                    m_paginationRibbonValue = text;
                    EditPaginationNumber(text);
                    break;
            }
        }

        /// <summary>
        /// Returns name of style.
        /// </summary>
        /// <param name="wordName">WordName of style.</param>
        /// <returns>Name of style to show.</returns>
        private string GetStyleNameAsLabel(string wordName)
        {
            // An empty name gives an empty label. A missing resource or style manager is logged
            // and also gives an empty label.
            if (string.IsNullOrEmpty(wordName))
                return string.Empty;

            if (m_resourceManager == null || m_resourceManager.StyleManager == null)
            {
                var msg = "m_resourceManager.StyleManager is null.";
                if (m_resourceManager == null)
                    msg = "m_resourceManager is null.";
                Logger.Error(msg);
                return string.Empty;
            }

            var uiName = m_resourceManager.StyleManager.GetUiName(wordName);

            return SetConstantStringWidth(uiName);
        }

        /// <summary>
        /// Applies the given character style to the selection.
        /// </summary>
        /// <param name="tag">Name of the style.</param>
        public void SetCharacterStyle(string tag)
        {
            // An empty Tag is logged and shown as an error, and no undo record is opened.
            if (string.IsNullOrEmpty(tag))
            {
                Logger.Error("Cannot set character style. Style tag is null or empty.");
                System.Windows.Forms.MessageBox.Show("Vyskytla se chyba při aplikaci znakového stylu.", "Nastavit znakový styl.");
                return;
            }
            UndoRecord undo = WordApplication.Application.UndoRecord;
            undo.StartCustomRecord("Nastavit znakový styl");
            var selectionEnd = WordApplication.Selection.End;
            var selectionStart = WordApplication.Selection.Start;
            var charLength = selectionEnd - selectionStart;
            // With a caret, SetCharacterStyleWithEmptySelection returns true when it has already
            // ended the undo record, and the method returns at once. Otherwise the style is
            // applied to the selection.
            if (charLength == 0)
            {
                if (SetCharacterStyleWithEmptySelection(tag, undo)) return;
            }
            else
            {
                WordApplication.ApplyStyle(tag);
            }
            // After styling, both style menus are invalidated and the cached selection is updated
            // before the undo record closes.
            RibbonUI.InvalidateControl("ZnackovaniOdstavceBoxMain");
            RibbonUI.InvalidateControl("ZnackovaniZnakyBoxMain");
            UpdateSelectionAndStyling(WordApplication.Selection);
            undo.EndCustomRecord();
        }

        private bool SetCharacterStyleWithEmptySelection(string tag, UndoRecord undo)
        {
            // Characters treated as word separators around the caret: space, paragraph and line
            // breaks, tab, no-break space and a hyphen character.
            var wordSep = new[] { ' ', '\r', '\n', '\x0b', '\t', '\u00a0', '‑' };
            Range x = WordApplication.Selection.Range.Duplicate;
            var atBeginning = x.Start == 0;
            // x first covers the character before the caret, or stays at position 0 at the
            // document start. It is then shifted one character to cover the character after the
            // caret.
            x.Start = atBeginning ? 0 : x.Start - 1;
            var lastCharStr = x.Text;
            var lastCharIsSpace = lastCharStr == null || lastCharStr.TrimEnd(wordSep).Length == 0;
            var lastCharWord = x.Words[1];
            x.Start = x.Start + 1;
            x.End = x.End + 1;
            var nextCharStr = x.Text;
            var nextCharIsSpace = nextCharStr == null || nextCharStr.TrimEnd(wordSep).Length == 0;
            var nextCharIsPunc = !nextCharIsSpace && System.Char.IsPunctuation(nextCharStr[0]);
            var wordSelf = x.Words[1];
            // pokud jsme uprostřed slova/fráze
            if (!nextCharIsSpace && !nextCharIsPunc && !lastCharIsSpace && !atBeginning)
            {
                // pokud lastCharStr obsahuje právě jeden slovo, nastaví styl i jemu
                if (!System.Char.IsPunctuation(lastCharStr[0]))
                {
                    // Inside a word both the word before the caret (unless it starts with
                    // punctuation) and the word at the caret get the style, and the undo record is
                    // ended here.
                    WordApplication.ApplyStyle(tag, lastCharWord);
                }
                // nastavi zadany styl nacelo framze
                WordApplication.ApplyStyle(tag, wordSelf);
                undo.EndCustomRecord();
                return true;
            }
            Range wordRange;
            try
            {
                // Between words, a space is inserted, given the standard font, and then a second
                // space with the requested style is inserted, so typing continues in that style.
                wordRange = Inserting.Factory.Create(WordApplication).Insert(@" ");
            }
            catch (ArgumentNullException)
            {
                undo.EndCustomRecord();
                System.Windows.Forms.MessageBox.Show("Nepodařilo se nastavit znakový styl (NullReferenceException)", "Chyba - Nastav znakový styl");
                return true;
            }

            wordRange.Calculate();
            Styling styling = new Styling(WordApplication);
            try
            {
                // Any exception while styling the first space ends the undo record and returns
                // true.
                styling.ApplyStyle("standardní písmo", wordRange);
            }
            catch (SelectionProtectedException)
            {
                undo.EndCustomRecord();
                return true;
            }
            catch (Exception)
            {
                undo.EndCustomRecord();
                return true;
            }

            try
            {
                Inserting.Factory.Create(WordApplication).InsertSpecialCharacter(" ");
                WordApplication.ApplyStyle(tag);
            }
            catch (ArgumentNullException)
            {
                undo.EndCustomRecord();
                System.Windows.Forms.MessageBox.Show("Nepodařilo se nastavit znakový styl (NullReferenceException)", "Chyba - Nastav znakový styl");
                return true;
            }

            // The first helper space is removed. Returning false lets SetCharacterStyle finish its
            // refresh and close the undo record.
            wordRange.Text = string.Empty;
            return false;
        }

        /// <summary>
        /// Applies the given paragraph style to the selection.
        /// </summary>
        /// <param name="tag">Name of the style.</param>
        public void SetParagraphStyle(string tag)
        {
            if (string.IsNullOrEmpty(tag))
            {
                Logger.Error("Cannot set paragraph style. Style tag is null or empty.");
                System.Windows.Forms.MessageBox.Show("Vyskytla se chyba při aplikaci odstavcového stylu.", "Nastavit odstavcový styl.");
                return;
            }
            UndoRecord undo = WordApplication.Application.UndoRecord;
            undo.StartCustomRecord("Nastavit odstavcový styl");
            // The paragraph style is applied to the selection inside its own undo record, and then
            // both style menus are invalidated.
            WordApplication.ApplyStyle(tag);
            RibbonUI.InvalidateControl("ZnackovaniOdstavceBoxMain");
            RibbonUI.InvalidateControl("ZnackovaniZnakyBoxMain");
            UpdateSelectionAndStyling(WordApplication.Selection);
            undo.EndCustomRecord();
        }

        private string GetCurrentParagraphStyleName()
        {
            try
            {
                // Any exception while reading the style name is logged and reported as an empty
                // name.
                return WordApplication.GetSelectionRangeInfo().ParagraphStyleName;
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                return string.Empty;
            }
        }

        private string GetCurrentCharacterStyleName()
        {
            try
            {
                return WordApplication.GetSelectionRangeInfo().CharacterStyleName;
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                return string.Empty;
            }
        }

        public void SelectCurrentStyle()
        {
            var styling = new Styling(WordApplication);
            // Styling selects the run of text around the caret that has the current style, and the
            // new selection is then cached.
            styling.SelectCurrentStyle();
            UpdateSelectionAndStyling(WordApplication.Selection);
        }

        public void UpdateSelectionAndStyling(Microsoft.Office.Interop.Word.Selection sel)
        {
            // Only replaces the cached selection, and only when the selection is not null and the
            // wrapper exists.
            if (sel != null && WordApplication != null)
            {
                m_selection = sel;
            }
        }

        /// <summary>
        /// Inserts the note.
        /// </summary>
        public void InsertNote(string tag)
        {
            // The note text comes from the control Tag and is followed by a space in standard
            // font. The same tidy step as the Bible insertion follows.
            IList<FormattedTextInfo> textInfo = new List<FormattedTextInfo>()
            {
                new FormattedTextInfo(tag, Resources.StyleName_Poznamka),
                new FormattedTextInfo(" ", Resources.StyleName_Standardni_pismo)
            };

            try
            {
                InsertFormattedText(textInfo);
            }
            catch (SelectionProtectedException)
            {
                return;
            }

            Range currentSelection = CurrentSelection.Range;
            Range x = currentSelection.Duplicate;
            int save = x.End;
            x.End = x.End + 2;
            if (x.End != save)
            {
                x.Start = save + 1;
                if (String.IsNullOrWhiteSpace(x.Text))
                {
                    currentSelection.Start = currentSelection.Start - 1;
                    currentSelection.Select();
                    return;
                }
                x.End = save;
                x.Start = save - 1;
                x.Text = string.Empty;
            }
        }

        private void InsertFormattedText(IList<FormattedTextInfo> textInfo)
        {
            // Segments are inserted one after another at the current selection, in list order.
            foreach (FormattedTextInfo info in textInfo)
            {
                InsertFormattedText(info);
            }
        }

        /// <summary>
        /// Inserts a segment of text in its style.
        /// </summary>
        /// <param name="textInfo">Text and style to insert.</param>
        private void InsertFormattedText(FormattedTextInfo textInfo)
        {
            var styleUiName = textInfo.StyleUiName;
            // The default paragraph font is mapped to the standard font. An explicit Word style
            // name takes priority over the UI name lookup.
            if (styleUiName == Resources.StyleName_Standardni_pismo_odstavce)
                styleUiName = Resources.StyleName_Standardni_pismo;
            var styleWordName = textInfo.StyleWordName ?? m_resourceManager.StyleManager.GetWordName(styleUiName);
            // The segment's URI travels with the text into the inserted FormattedText.
            var fm = new FormattedText(textInfo.Text, styleWordName, textInfo.Uri);
            Inserting.Factory.Create(WordApplication).Insert(fm);
        }

        /// <summary>
        /// Insert a delimiter into text between two heading parts of a variant reading.
        /// </summary>
        public void InsertEquivalentDelimiter()
        {
            // The delimiter is a bar and a space in the delimiter style, followed by a space in
            // standard font, tidied like the note.
            var textInfo = new List<FormattedTextInfo>()
            {
                new FormattedTextInfo("| ", Resources.StyleName_Delimitator_hesel),
                new FormattedTextInfo(" ", Resources.StyleName_Standardni_pismo)
            };

            try
            {
                InsertFormattedText(textInfo);
            }
            catch (SelectionProtectedException)
            {
                return;
            }

            Range currentSelection = CurrentSelection.Range;
            Range x = currentSelection.Duplicate;
            int save = x.End;
            x.End = x.End + 2;
            if (x.End != save)
            {
                x.Start = save + 1;
                if (String.IsNullOrWhiteSpace(x.Text))
                {
                    currentSelection.Start = currentSelection.Start - 1;
                    currentSelection.Select();
                    return;
                }
                x.End = save;
                x.Start = save - 1;
                x.Text = "";
            }
        }

        /// <summary>
        /// Inserts text into brackets if is range collapsed otherwise selection is insert into brackets.
        /// </summary>
        public void InsertRelators()
        {
            UndoRecord undo = WordApplication.Application.UndoRecord;
            undo.StartCustomRecord("Ohraničit úsek textu ({})");

            try
            {
                Range currentSelection = CurrentSelection.Range;
                var selectionInfo = RangeInfo.GetInfo(currentSelection);
                // With a caret, braces in the relator style are inserted around a space in the
                // current character style, and the stored range is then moved one character right
                // and selected.
                if (selectionInfo.IsCollapsed)
                {
                    var styling = new Styling(WordApplication);

                    var selectionStyleName = styling.GetStyleName(currentSelection.CharacterStyle);

                    List<FormattedTextInfo> textInfo = new List<FormattedTextInfo>();
                    textInfo.Add(new FormattedTextInfo("{", Resources.StyleName_Relator));
                    textInfo.Add(new FormattedTextInfo(" ", null, selectionStyleName));
                    textInfo.Add(new FormattedTextInfo("}", Resources.StyleName_Relator));

                    InsertFormattedText(textInfo);

                    currentSelection.Start = currentSelection.Start + 1;
                    currentSelection.End = currentSelection.End + 1;
                    currentSelection.Select();
                }
                else
                {
                    // With a selection, "{" is inserted at its start and "}" at its end, and the
                    // start of the stored range is moved one character right so the opening brace
                    // is excluded.
                    Range tmp = currentSelection.Duplicate;
                    tmp.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseStart);
                    tmp.Select();
                    InsertFormattedText(new FormattedTextInfo("{", Resources.StyleName_Relator));
                    tmp = currentSelection.Duplicate;
                    tmp.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
                    tmp.Select();
                    InsertFormattedText(new FormattedTextInfo("}", Resources.StyleName_Relator));

                    currentSelection.Start = currentSelection.Start + 1;
                    currentSelection.Select();
                }
            }
            catch (SelectionProtectedException)
            {
                // A protected selection ends the undo record and stops.
                undo.EndCustomRecord();
                return;
            }
            undo.EndCustomRecord();
        }

        /// <summary>
        /// Inserts a text snippet and places the cursor inside it.
        /// </summary>
        /// <param name="param">Text and cursor position from the end of text, separated by '|'.</param>
        public void InsertSnippet(string param)
        {
            UndoRecord undo = WordApplication.Application.UndoRecord;
            undo.StartCustomRecord("Vložení speciálního znaku");

            // The parameter is "text|n", where n is how many characters the caret moves back from
            // the end of the insertion. Example: "()|1" inserts "()" and leaves the caret between
            // the parentheses.
            var tagSplitted = param.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

            // Fail Fast
            if (tagSplitted.Length != 2)
            {
                // A parameter without exactly two non-empty parts, or with a non-integer n,
                // throws.
                throw new Exception();
            }

            string plainText = tagSplitted[0];
            if (!int.TryParse(tagSplitted[1], out var symbolsPositionFromEndOfText))
            {
                throw new Exception();
            }

            try
            {
                var currentSelection = CurrentSelection;
                var styling = new Styling(WordApplication);
                // The snippet takes the character style at the selection so it blends into the
                // surrounding text.
                var selectionCharacterStyle = styling.GetStyleName(currentSelection.Range.CharacterStyle);

                InsertFormattedText(
                    new FormattedTextInfo(plainText, null, selectionCharacterStyle));
            }
            catch (SelectionProtectedException)
            {
                undo.EndCustomRecord();
                return;
            }

            // The caret is placed n characters before the end of the insertion.
            var endPosition = CurrentSelection.End;
            endPosition -= symbolsPositionFromEndOfText;
            CurrentSelection.Start = endPosition;
            CurrentSelection.End = endPosition;

            undo.EndCustomRecord();
        }

        /// <summary>
        /// Inserts special character to current selection.
        /// </summary>
        /// <param name="tag">Hexadecimal unicode code points of the characters separated by '+'.</param>
        public void InsertCharacter(string tag)
        {
            UndoRecord undo = WordApplication.Application.UndoRecord;
            undo.StartCustomRecord("Vložení speciálního znaku");
            string previousCharacterStyleName = GetCurrentCharacterStyleName();
            // The Tag holds hexadecimal code points joined by '+'. Example: "41+301" gives two
            // characters, 0x41 and 0x301. A value above 0xFFFF makes Convert.ToChar throw.
            var charsHex = tag.Split(new char[] { '+' }, StringSplitOptions.RemoveEmptyEntries);
            StringBuilder text = new StringBuilder();
            foreach (string charHex in charsHex)
            {
                int charDec = Convert.ToInt32(charHex, 16);
                char charUnicode = Convert.ToChar(charDec);
                text.Append(charUnicode);
            }
            try
            {
                // The inserted characters are selected, given the character style that was active
                // before the insertion, and the selection is collapsed after them.
                Inserting.Factory.Create(WordApplication).InsertSpecialCharacter(text.ToString()).Select();

                SetCharacterStyle(previousCharacterStyleName);
                CurrentSelection.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
            }
            catch (ArgumentNullException)
            {
                System.Windows.Forms.MessageBox.Show("Nepodařilo se vložit speciální znak. (NullReferenceException)", "Chyba - Vložit speciální znak");
                return;
            }
            finally
            {
                // The finally block refreshes the cached selection and ends the undo record, also
                // after the error message.
                UpdateSelectionAndStyling(CurrentSelection);
                undo.EndCustomRecord();
            }
        }

        private Paragraph GetEditionNotesEnd()
        {
            var paragraphs = WordApplication.Application.ActiveDocument.Paragraphs;
            Paragraph notesEndParagraph = null;
            // Walks the paragraphs and remembers the last edition comment or dedication paragraph.
            // The walk stops at the first "Normální" paragraph after one was found. It returns
            // null when there is no such paragraph.
            foreach (Paragraph paragraph in paragraphs)
            {
                string nameLocal = paragraph.get_Style().NameLocal;
                if (nameLocal == "Edicni_komentar" || nameLocal == DEDICATION_STYLE_NAME)
                {
                    notesEndParagraph = paragraph;
                }
                if (notesEndParagraph != null && nameLocal == "Normální")
                {
                    break;
                }
            }

            return notesEndParagraph;
        }

        public void InsertDedication(string tag)
        {
            var dedication = m_staticTextsRepository.GetTextById(tag);
            // An unknown id shows an error before any undo record is opened.
            if (dedication == null)
            {
                System.Windows.Forms.MessageBox.Show($"Dedikaci s identifikátorem {tag} se nepodařilo načíst.", "Chyba - Vložit dedikaci");
                return;
            }

            var notesEndParagraph = GetEditionNotesEnd();

            // A dedication goes after the edition notes, so a document without them gets only a
            // message.
            if (notesEndParagraph == null)
            {
                System.Windows.Forms.MessageBox.Show("Vložte prosím do dokumentu nejdřív odstavec stylem pro ediční poznámku, aby bylo možné vložit dedikaci za ni.", "Chyba - Vložit dedikaci");
                return;
            }

            UndoRecord undo = WordApplication.Application.UndoRecord;
            undo.StartCustomRecord("Vložení dedikace");

            try
            {
                // Each paragraph is placed after the current notes end. The inserted paragraph
                // gets the dedication style, so the next one lands after it and the text keeps its
                // order.
                foreach (var paragraph in dedication.Paragraphs)
                {
                    InsertParagraph(paragraph);
                }
            }
            catch (ArgumentNullException)
            {
                System.Windows.Forms.MessageBox.Show("Nepodařilo se vložit dedikaci. (ArgumentNullException)", "Chyba - Vložit dedikaci");
                return;
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                System.Windows.Forms.MessageBox.Show("Nepodařilo se vložit dedikaci. (COMException)", "Chyba - Vložit dedikaci");
                return;
            }
            finally
            {
                UpdateSelectionAndStyling(CurrentSelection);
                undo.EndCustomRecord();
            }
        }

        /// <summary>
        /// Maps a run name to a style. "text" means the standard font, and any other run name is
        /// used as the style name directly.
        /// </summary>
        static Dictionary<string, string> RunMapping = new Dictionary<string, string>
        {
            { "text", Resources.StyleName_Standardni_pismo }
        };

        public void InsertParagraph(StaticTextParagraph paragraph)
        {
            var textInfo = paragraph.Runs.Select(r => new FormattedTextInfo(r.Content, RunMapping.ContainsKey(r.Name) ? RunMapping[r.Name] : r.Name, null, r.Uri)).ToList();
            var notesEndParagraph = GetEditionNotesEnd();
            // If the notes end is the last paragraph of the document, the caret is moved one
            // character past its old end after the new paragraph is added, so the insertion goes
            // into the new paragraph.
            bool isLast = notesEndParagraph.Next(System.Type.Missing) == null;
            var r1 = notesEndParagraph.Range;
            CurrentSelection.SetRange(r1.End, r1.End);
            CurrentSelection.Select();
            CurrentSelection.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
            CurrentSelection.InsertParagraphAfter();
            if (isLast)
            {
                CurrentSelection.SetRange(r1.End + 1, r1.End + 1);
                CurrentSelection.Select();
            }
            WordApplication.UpdateSelection();
            CurrentSelection.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseStart);
            // The new paragraph gets the dedication style before its runs are inserted.
            WordApplication.ApplyStyle(DEDICATION_STYLE_NAME);
            InsertFormattedText(textInfo);
            WordApplication.UpdateSelection();
        }

        /// <summary>
        /// Paragraph style for dedications. GetEditionNotesEnd also treats it as part of the
        /// edition notes.
        /// </summary>
        private const string DEDICATION_STYLE_NAME = "Grantova_podpora";
        #endregion Controls setup
    }
}
