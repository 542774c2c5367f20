using Microsoft.Win32;

namespace Bradavex.Welrodor.TextEditingTools.Commons.WindowsRegistry
{
    /// <summary>
    /// Reads values of a registry key; a missing key or value reads as null.
    /// </summary>
    public static class Reader
    {
        public static string ReadStringValue(RegistryKey key, string valueName)
        {
            Guard.ArgumentNotNull(nameof(key), key);
            return Registry.GetValue(key.FullKey, valueName, null) as string;
        }
    }
}
