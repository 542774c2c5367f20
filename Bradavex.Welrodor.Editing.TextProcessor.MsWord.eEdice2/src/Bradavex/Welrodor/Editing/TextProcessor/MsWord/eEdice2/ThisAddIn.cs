using System;
using System.Windows.Threading;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using NLog;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2
{
    /// <summary>
    /// The eEdice2 add-in's start, the class Word's add-in loader calls: it asks for the ribbon
    /// first and calls Startup once Word has started. The ribbon attaches to Word with the first
    /// eEdice document (new, opened or its window activated), as its managers need the active
    /// document; each eEdice document then gets its settings, next Bible, pagination and verse
    /// numbers and its semantic comment types loaded.
    /// </summary>
    public class ThisAddIn
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private TemplateRibbon m_ribbon;
        private KeyboardHook m_keyboardHook;

        public ThisAddIn(Application application)
        {
            Application = application;
            Globals.ThisAddIn = this;
        }

        public Application Application { get; }

        /// <summary>
        /// The dispatcher of Word's thread; windows decided on another thread (the update window)
        /// are shown through it.
        /// </summary>
        public Dispatcher Dispatcher { get; private set; }

        /// <summary>
        /// Watches for verse number changes; off during bulk numbering until the number is saved.
        /// </summary>
        public bool UpdateVerseNumber { get; set; } = true;

        public IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return m_ribbon ?? (m_ribbon = new TemplateRibbon());
        }

        public void Startup()
        {
            Dispatcher = Dispatcher.CurrentDispatcher;
            CreateRibbonExtensibilityObject();
            Application.NewDocument += LoadDocument;
            Application.DocumentOpen += LoadDocument;
            Application.WindowActivate += (document, window) => LoadDocument(document);
            Logger.Info("eEdice2 started.");
        }

        public void Shutdown()
        {
            m_keyboardHook?.Dispose();
            m_ribbon?.Dispose();
        }

        private void LoadDocument(Document document)
        {
            // Only eEdice documents are written to, as only they show the add-in's tab.
            if (!new TemplateChecker().HasTemplate(document, "eEdice.dotx"))
                return;
            // The ribbon holds a WordApplication once it is attached.
            if (m_ribbon.WordApplication == null)
            {
                m_ribbon.AttachApplication(Application);
                // The hook is a Windows API: Word runs on Windows only.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    m_keyboardHook = new KeyboardHook(() => m_ribbon.ShortCutDispatcher);
                m_ribbon.BackgroundCheckForUpdate();
            }
            m_ribbon.ReloadSettingsManager(document);
            m_ribbon.LoadNextBibleNumber(document);
            m_ribbon.LoadNextPaginationNumber(document);
            m_ribbon.LoadNextVerseNumber(document);
            new SemanticCommentSettings(document).StartUp();
            m_ribbon.UserDefinedSemanticCommentManager.Refresh(document);
            m_ribbon.RibbonUI?.Invalidate();
        }
    }
}
