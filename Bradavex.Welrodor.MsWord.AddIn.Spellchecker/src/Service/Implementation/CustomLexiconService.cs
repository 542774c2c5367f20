/*
 * Turns a custom lexicon on or off by writing or removing one string value under a registry key
 * given as hive and path, and reports it as on when that value ends with an expected relative
 * path. Enable writes through Registry.SetValue, which creates the key when it is missing. Disable
 * opens the key writable through its hive and path. IsEnabled reads through Reader, where a
 * missing key or value comes back as null and so reads as off.
 */
using System;
using Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Util;
using Bradavex.Welrodor.TextEditingTools.Commons;
using Bradavex.Welrodor.TextEditingTools.Commons.WindowsRegistry;
using NLog;
using Registry = Microsoft.Win32.Registry;
using RegistryKey = Bradavex.Welrodor.MsWord.AddIn.Spellchecker.WindowsRegistry.RegistryKey;
using Win32RegistryKey = Microsoft.Win32.RegistryKey;
using RegistryView = Microsoft.Win32.RegistryView;

namespace Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Service.Implementation
{
    /// <summary>
    /// Registers the lexicon with Word's proofing tools as the value Path1 under the given key.
    /// </summary>
    public class CustomLexiconService : ICustomLexiconService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        ///<inheritdoc />
        public void Enable(RegistryKey registryKey, string lexiconPath)
        {
            Guard.ArgumentNotNull(nameof(registryKey), registryKey, Logger);
            Guard.ArgumentNotNullOrEmpty(nameof(lexiconPath), lexiconPath, Logger);
            Logger.Info(string.Format("Enabling the lexicon {0} in {1}.", lexiconPath, registryKey.FullKey));
            Registry.SetValue(registryKey.FullKey, AppSettings.LEXICO_REGISTRY_VALUE_NAME, lexiconPath);
        }

        ///<inheritdoc />
        public void Disable(RegistryKey registryKey)
        {
            Guard.ArgumentNotNull(nameof(registryKey), registryKey, Logger);
            Logger.Info(string.Format("Disabling the lexicon in {0}.", registryKey.FullKey));
            using (var hive = Win32RegistryKey.OpenBaseKey(registryKey.Hive, RegistryView.Default))
            using (var key = hive.OpenSubKey(registryKey.Path, true))
            {
                // A missing key gives null from OpenSubKey and is skipped, and passing false lets
                // DeleteValue ignore an absent value, so disabling twice throws nothing.
                key?.DeleteValue(AppSettings.LEXICO_REGISTRY_VALUE_NAME, false);
            }
        }

        ///<inheritdoc />
        public bool IsEnabled(RegistryKey registryKey, string lexiconRelativePath)
        {
            Guard.ArgumentNotNull(nameof(registryKey), registryKey, Logger);
            var lexiconPath = Reader.ReadStringValue(registryKey, AppSettings.LEXICO_REGISTRY_VALUE_NAME);
            // The match is by suffix and ignores case, so a value ending in \Bradavex\A\B.lex
            // counts as on for the relative path a\b.lex, whatever folder comes before it.
            return lexiconPath != null && lexiconPath.EndsWith(lexiconRelativePath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
