/*
 * An IRegistryReaderService that reads nothing: every call logs the value name and returns null.
 * That is the same answer as a missing value, so IsBackgroundCheckDue treats the background update
 * check as due.
 */
using Bradavex.Welrodor.MsWord.AddIn.Korektury.WindowsRegistry;
using NLog;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Service.NullObject
{
    public class NullRegistryReaderService : IRegistryReaderService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public string ReadStringValue(RegistryKey key, string valueName)
        {
            Logger.Warn($"{nameof(NullRegistryReaderService)}: value {valueName} is not read.");
            return null;
        }
    }
}
