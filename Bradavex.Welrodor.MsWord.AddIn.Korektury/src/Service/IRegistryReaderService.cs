using Bradavex.Welrodor.MsWord.AddIn.Korektury.WindowsRegistry;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Service
{
    public interface IRegistryReaderService
    {
        /// <summary>
        /// Reads a string value of the key; a missing key or value reads as null.
        /// </summary>
        string ReadStringValue(RegistryKey key, string valueName);
    }
}
