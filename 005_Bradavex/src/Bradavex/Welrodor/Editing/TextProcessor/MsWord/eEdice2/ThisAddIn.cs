using System;
using System.Windows.Threading;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using NLog;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2
{
    /// <summary>
    /// Start doplňku eEdice2, třída, kterou volá zavaděč doplňků Wordu: nejdřív si vyžádá ribbon,
    /// po startu Wordu zavolá Startup. Ribbon se k Wordu připojí s prvním dokumentem (nový,
    /// otevřený nebo aktivované okno), protože jeho správci potřebují aktivní dokument; pro každý
    /// další dokument se načtou jeho nastavení a následující čísla Bible, paginace a verše.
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
        /// Dispatcher vlákna Wordu: přes něj se ukazují okna, o kterých se rozhoduje v jiném
        /// vlákně (okno aktualizace).
        /// </summary>
        public Dispatcher Dispatcher { get; private set; }

        /// <summary>
        /// Hlídá změnu čísla verše; při hromadném číslování je vypnuté, dokud se číslo neuloží.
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
        }
    }
}
