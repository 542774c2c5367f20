using Microsoft.Win32;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.WindowsRegistry
{
    /// <summary>
    /// Korektury's name for the shared registry key of Commons.
    /// </summary>
    public class RegistryKey : TextEditingTools.Commons.WindowsRegistry.RegistryKey
    {
        protected RegistryKey(RegistryHive hive, string path) : base(hive, path)
        {
        }

        public new static RegistryKey Create(RegistryHive hive, string path)
        {
            return new RegistryKey(hive, path);
        }
    }
}
