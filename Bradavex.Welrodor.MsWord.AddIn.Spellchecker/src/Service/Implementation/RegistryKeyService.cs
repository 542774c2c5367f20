/*
 * Builds the add-in's own RegistryKey from a hive and a key path and logs each request. An
 * ArgumentException from creation is turned into a logged error, a message box shown to the user,
 * and a null result.
 */
using Microsoft.Win32;
using Bradavex.Welrodor.MsWord.AddIn.Spellchecker.WindowsRegistry;
using NLog;
using System;
using System.Windows.Forms;
using Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Properties;
using RegistryKey = Bradavex.Welrodor.MsWord.AddIn.Spellchecker.WindowsRegistry.RegistryKey;

namespace Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Service.Implementation
{
    public class RegistryKeyService : IRegistryKeyService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Callers must handle null, which comes back whenever RegistryKey.Create throws
        /// ArgumentException. Any other exception type is not caught here and propagates.
        /// </summary>
        public RegistryKey Build(RegistryHive registryHive, string lexiconRegistryKey)
        {
            RegistryKey registryKey = null;
            try
            {
                Logger.Debug(string.Format("Building the {0}: {{Root={1};Key={2};}}", "RegistryKey", registryHive, lexiconRegistryKey));
                registryKey = RegistryKey.Create(registryHive, lexiconRegistryKey);
            }
            catch (ArgumentException e)
            {
                Logger.Error(e);

                // The dialog blocks until the user clicks OK, so Build does not return until then.
                MessageBox.Show(Resources.Ribbon_Spellchecker_Chyba_Pri_ziskavani_informaci, Resources.Ribbon_Spellchecker_Chyba__Starocesky_spellchecker, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return null;
            }
            
            return registryKey;
        }
    }
}
