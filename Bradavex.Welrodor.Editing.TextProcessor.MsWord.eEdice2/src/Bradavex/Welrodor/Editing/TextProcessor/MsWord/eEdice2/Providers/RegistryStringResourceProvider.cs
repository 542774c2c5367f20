using RegistryHive = Microsoft.Win32.RegistryHive;
using NLog;
using Bradavex.Welrodor.TextEditingTools.Commons;
using Bradavex.Welrodor.TextEditingTools.Commons.WindowsRegistry;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Providers
{
    /// <summary>
    /// Reads the add-in's string values (the paths of its settings files) from the registry key
    /// written at install time, under HKEY_CURRENT_USER.
    /// </summary>
    public class RegistryStringResourceProvider : IStringResourceProvider
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        private readonly RegistryKey m_registryKey;

        public RegistryStringResourceProvider(string keyPath)
        {
            Guard.ArgumentNotNullOrEmpty(nameof(keyPath), keyPath, Logger);
            m_registryKey = RegistryKey.Factory.Build(RegistryHive.CurrentUser, keyPath);
        }

        /// <summary>
        /// Returns null when the value is not set.
        /// </summary>
        public string Value(string key)
        {
            return Reader.ReadStringValue(m_registryKey, key);
        }
    }
}
