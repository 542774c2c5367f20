/*
 * Passes each read straight to the static Reader.ReadStringValue, so callers can depend on
 * IRegistryReaderService instead of the static class.
 */
using Bradavex.Welrodor.MsWord.AddIn.Korektury.WindowsRegistry;
using Reader = Bradavex.Welrodor.TextEditingTools.Commons.WindowsRegistry.Reader;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Service.Implementation
{
    public class RegistryReaderService : IRegistryReaderService
    {
        public string ReadStringValue(RegistryKey key, string valueName)
        {
            return Reader.ReadStringValue(key, valueName);
        }
    }
}
