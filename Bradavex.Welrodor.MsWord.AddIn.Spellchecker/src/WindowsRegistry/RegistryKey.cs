using Microsoft.Win32;

namespace Bradavex.Welrodor.MsWord.AddIn.Spellchecker.WindowsRegistry
{
    /// <summary>
    /// The Commons registry key under the name the Spellchecker's files import; Create throws
    /// ArgumentException for a null or empty path.
    /// </summary>
    public class RegistryKey : TextEditingTools.Commons.WindowsRegistry.RegistryKey
    {
        private RegistryKey(RegistryHive hive, string path) : base(hive, path)
        {
        }

        public static new RegistryKey Create(RegistryHive hive, string path)
        {
            return new RegistryKey(hive, path);
        }
    }
}
