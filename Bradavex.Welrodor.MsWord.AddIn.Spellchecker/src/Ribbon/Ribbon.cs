using System;
using System.IO;
using System.Runtime.InteropServices;
using Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Service;
using Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Service.Implementation;
using Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Util;
using Bradavex.Welrodor.TextEditingTools.Commons;
using Bradavex.Welrodor.TextEditingTools.Commons.WindowsRegistry;
using Microsoft.Office.Core;
using NLog;
using Application = Microsoft.Office.Interop.Word.Application;

namespace Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Ribbon
{
    /// <summary>
    /// The Spellchecker's ribbon: a toggle that turns the Old Czech lexicon on or off and then
    /// restarts Word with its open documents through the session restorer.
    /// </summary>
    [ComVisible(true)]
    public class Ribbon : IRibbonExtensibility
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly Application m_application;
        private readonly IRegistryKeyService m_registryKeyService = new RegistryKeyService();
        private readonly ICustomLexiconService m_customLexiconService = new CustomLexiconService();

        public Ribbon(Application application)
        {
            Guard.ArgumentNotNull(nameof(application), application, Logger);
            m_application = application;
        }

        public IRibbonUI RibbonUI { get; private set; }

        /// <summary>
        /// The lexicon as installed with eEdice in the user's application data.
        /// </summary>
        public static string LexiconPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Bradavex", AppSettings.LEXICO_RELATIV_PATH);

        public string GetCustomUI(string ribbonID)
        {
            using (var stream = typeof(Ribbon).Assembly.GetManifestResourceStream(AppSettings.RIBBON_XML_RESOURCE))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        public void Ribbon_Load(IRibbonUI ribbonUI)
        {
            RibbonUI = ribbonUI;
        }

        public bool StaroceskySpellcheckerGetPressed_Callback(IRibbonControl control)
        {
            var lexiconKey = m_registryKeyService.Build(AppSettings.DEFAULT_REGISTRY_HIVE, AppSettings.LEXICO_REGISTRY_KEY);
            return lexiconKey != null && m_customLexiconService.IsEnabled(lexiconKey, AppSettings.LEXICO_RELATIV_PATH);
        }

        public void StaroceskySpellchecker_Callback(IRibbonControl control, bool pressed)
        {
            var lexiconKey = m_registryKeyService.Build(AppSettings.DEFAULT_REGISTRY_HIVE, AppSettings.LEXICO_REGISTRY_KEY);
            if (lexiconKey == null)
                return;
            if (pressed)
                m_customLexiconService.Enable(lexiconKey, LexiconPath);
            else
                m_customLexiconService.Disable(lexiconKey);
            RestartWord();
        }

        /// <summary>
        /// Word reads the lexicons only when it starts: the session restorer gets the open
        /// documents, Word quits, and the restorer starts it again with them.
        /// </summary>
        private void RestartWord()
        {
            var restorerKey = m_registryKeyService.Build(AppSettings.DEFAULT_REGISTRY_HIVE, AppSettings.SESSION_RESTORER_REGISTRY_KEY);
            var executable = restorerKey == null ? null : Reader.ReadStringValue(restorerKey, AppSettings.SESSION_REGISTRY_VALUE_NAME);
            if (string.IsNullOrEmpty(executable))
            {
                Logger.Error(string.Format("The session restorer is not installed ({0}\\{1}); Word is not restarted.", AppSettings.SESSION_RESTORER_REGISTRY_KEY, AppSettings.SESSION_REGISTRY_VALUE_NAME));
                return;
            }
            var sessionRestoreService = new SessionRestoreService();
            sessionRestoreService.Execute(m_application, new FileInfo(executable));
            sessionRestoreService.Finish();
            // A restorer that did not start would not bring Word back, so Word stays open, as when
            // none is installed.
            if (sessionRestoreService.Started)
                m_application.Quit();
        }
    }
}
