/*
 * Gives Word the ribbon XML and handles its buttons, building each window as a new WPF window when
 * the button is pressed. An update check has two entry points. The ribbon button reports every
 * outcome, while BackgroundCheckForUpdate, which ThisAddIn.Startup calls, first reads the registry
 * through the injected reader and then shows a dialog only for a newer version. Both capture the
 * dispatcher of the calling thread before SoftwareUpdateChecker runs, because its callbacks come
 * on another thread and the WPF windows must be made on the thread that owns that dispatcher.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Service;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Service.Implementation;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.UserControl;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.WindowsRegistry;
using Bradavex.Welrodor.Software.Updating;
using Microsoft.Office.Core;
using RegistryHive = Microsoft.Win32.RegistryHive;
using NLog;
using Application = Microsoft.Office.Interop.Word.Application;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Ribbon
{
    /// <summary>
    /// The add-in's ribbon: the buttons that open the proofreading pane, the update check and
    /// About, and the screen updating the pane switches off while it checks. The windows it opens
    /// are held only while they are open, so the class itself holds no WPF type.
    /// </summary>
    [ComVisible(true)]
    public class Ribbon : IRibbonExtensibility
    {
        /// <summary>
        /// Must equal the embedded resource's manifest name. Otherwise GetManifestResourceStream
        /// returns null and the StreamReader constructor throws ArgumentNullException.
        /// </summary>
        public const string RIBBON_XML_RESOURCE = "Bradavex.Welrodor.MsWord.AddIn.Korektury.Ribbon.Ribbon.xml";
        /// <summary>
        /// The per-user key under HKEY_CURRENT_USER that holds the two values below.
        /// </summary>
        public const string REGISTRY_KEY_PATH = @"Software\BRADAVEX\AddIns\Korektury\";
        public const string BACKGROUND_UPDATE = "BackgroundUpdate";
        /// <summary>
        /// Read only when BackgroundUpdate is "snooze". The date is parsed in the current culture.
        /// </summary>
        public const string BACKGROUND_UPDATE_SNOOZE = "BackgroundUpdateSnooze";
        /// <summary>
        /// Added to the snooze date. A check becomes due only once the current time is strictly
        /// later than that sum.
        /// </summary>
        public const int SNOOZE_DAYS = 7;

        /// <summary>
        /// The installer of the latest version, served on this machine by the update feed stand-in.
        /// </summary>
        public const string INSTALLER_URL = "http://localhost:47301/Korektury/Korektury.msi";

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly Application m_application;
        private readonly IRegistryReaderService m_registryReaderService;
        private IRibbonUI m_ribbonUi;

        public Ribbon(Application application, IRegistryReaderService registryReaderService)
        {
            m_application = application;
            m_registryReaderService = registryReaderService;
        }

        /// <summary>
        /// The ribbonID is ignored: every ribbon Word asks for gets the same XML.
        /// </summary>
        public string GetCustomUI(string ribbonID)
        {
            using (var stream = typeof(Ribbon).Assembly.GetManifestResourceStream(RIBBON_XML_RESOURCE))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }

        public void Ribbon_Load(IRibbonUI ribbonUi)
        {
            m_ribbonUi = ribbonUi;
        }

        /// <summary>
        /// Changes the Word instance passed in, not m_application. The caller must call
        /// EnableScreenUpdating afterwards, or Word stays without redrawing.
        /// </summary>
        public void DisableScreenUpdating(Application application)
        {
            application.ScreenUpdating = false;
        }

        public void EnableScreenUpdating(Application application)
        {
            application.ScreenUpdating = true;
        }

        public void ShowProofreadingPane(IRibbonControl control)
        {
            Logger.Info("Opening the proofreading pane.");
            // The pane is tied to the document active at the click. Switching documents later does
            // not retarget it.
            var document = m_application.ActiveDocument;
            new System.Windows.Window
            {
                // The window has no owner and is shown modelessly; Topmost keeps it above Word's
                // window.
                Width = 320,
                Height = 600,
                Topmost = true,
                Title = string.Format("Korektury - {0}", document.Name),
                Content = new ProofreadingUc(this, document, new TypingErrorService(), new ExportService())
            }.Show();
        }

        /// <summary>
        /// ShowDialog blocks the ribbon callback until the About window closes.
        /// </summary>
        public void ShowAbout(IRibbonControl control)
        {
            var addInNameService = new AddInNameService();
            new System.Windows.Window
            {
                Width = 310,
                Height = 340,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                ResizeMode = System.Windows.ResizeMode.NoResize,
                Topmost = true,
                Title = About.UC_NAME,
                Content = new About(addInNameService.Name(), InstalledVersion().ToString(), m_registryReaderService,
                    new DialogService(), addInNameService)
            }.ShowDialog();
        }

        public void CheckForUpdate(IRibbonControl control)
        {
            // The manual check passes true, so the user also sees a "current version" dialog or an
            // error box.
            CheckForUpdate(true);
        }

        /// <summary>
        /// The check Word's start runs: it is skipped when the user turned it off, or for
        /// SNOOZE_DAYS after the update dialog postponed it.
        /// </summary>
        public void BackgroundCheckForUpdate()
        {
            // The clock is read here and passed in, so IsBackgroundCheckDue can be evaluated for
            // any given time.
            if (IsBackgroundCheckDue(DateTime.Now))
                CheckForUpdate(false);
        }

        /// <summary>
        /// "disabled" in any letter case means not due. Any other value except "snooze", including
        /// null for a missing value, means due. For "snooze", the check is due when the date is
        /// missing or unparsable, or when now is past the date plus seven days. For example,
        /// snoozed at day 0 10:00: not due at day 7 10:00, due at day 7 10:01.
        /// </summary>
        public bool IsBackgroundCheckDue(DateTime now)
        {
            var key = RegistryKey.Create(RegistryHive.CurrentUser, REGISTRY_KEY_PATH);
            var backgroundUpdate = m_registryReaderService.ReadStringValue(key, BACKGROUND_UPDATE);
            if (string.Equals("disabled", backgroundUpdate, StringComparison.CurrentCultureIgnoreCase))
                return false;
            if (!string.Equals("snooze", backgroundUpdate, StringComparison.CurrentCultureIgnoreCase))
                return true;
            // The update dialog writes the date with DateTime.Now.ToString(), in the current culture.
            return !DateTime.TryParse(m_registryReaderService.ReadStringValue(key, BACKGROUND_UPDATE_SNOOZE),
                       CultureInfo.CurrentCulture, DateTimeStyles.None, out var snoozeDate)
                   || now > snoozeDate.AddDays(SNOOZE_DAYS);
        }

        public static SoftwareVersion InstalledVersion()
        {
            var version = typeof(Ribbon).Assembly.GetName().Version;
            return new SoftwareVersion(version.Major, version.Minor, version.Build, version.Revision);
        }

        /// <summary>
        /// Asks the update feed for the latest version and offers its installer when it is newer;
        /// the answer comes on another thread, so the dialog is made and shown through the
        /// dispatcher of the thread that asked.
        /// </summary>
        private void CheckForUpdate(bool reportCurrent)
        {
            // Captured here on the calling thread. The callbacks below run on the checker's thread
            // and use it to get back.
            var dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            var installedVersion = InstalledVersion();
            var appName = new AddInNameService().Name();
            new SoftwareUpdateChecker(new WebserviceUpdaterCheckProvider(),
                result => dispatcher.BeginInvoke(new Action(() =>
                {
                    // Only a strictly greater version counts as newer; an equal one counts as
                    // current.
                    var isNewer = result.Version.CompareTo(installedVersion) > 0;
                    // The background check stays silent when nothing is newer.
                    if (!isNewer && !reportCurrent)
                        return;
                    // The installer link is always INSTALLER_URL, whatever version the feed
                    // reports.
                    var content = new UpdateUc(new Uri(INSTALLER_URL), appName, appName);
                    var window = new System.Windows.Window
                    {
                        Width = 310,
                        Height = 340,
                        WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                        ResizeMode = System.Windows.ResizeMode.NoResize,
                        Title = string.Format("Kontrola aktualizací {0}", appName),
                        Content = content
                    };
                    // Each check builds a fresh UpdateUc, and it is disposed when its window
                    // closes.
                    window.Closed += (sender, args) => content.Dispose();
                    if (isNewer)
                    {
                        content.SetUpdateAvailable();
                        content.Data(string.Format("Je k dispozici nová verze {0}.\nAktuální verze je {1}.\nNová verze: ",
                            appName, installedVersion), result.Version.ToString());
                        // The feed's description is shown as the single run of a one-paragraph
                        // document.
                        content.VersionDescriptionText.Document = new System.Windows.Documents.FlowDocument(
                            new System.Windows.Documents.Paragraph(new System.Windows.Documents.Run(result.Description)));
                    }
                    else
                    {
                        content.SetNoUpdates();
                        content.ResultText.Content = string.Format("Verze {0} je aktuální.", installedVersion);
                    }
                    window.Show();
                })),
                reason =>
                {
                    // Every failure is logged, whichever entry point started the check.
                    Logger.Error(string.Format("Update check failed: {0}", reason));
                    // Only the manual check shows the error box, marshalled through the captured
                    // dispatcher.
                    if (reportCurrent)
                        dispatcher.BeginInvoke(new Action(() => System.Windows.MessageBox.Show(
                            "Při získávání informací o nové verzi se vyskytla chyba. Zkuste to prosím později.",
                            "Chyba aktualizace")));
                }).Check();
        }
    }
}
