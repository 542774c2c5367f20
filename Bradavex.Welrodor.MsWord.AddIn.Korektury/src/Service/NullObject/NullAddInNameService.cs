/*
 * An IAddInNameService that reads nothing: every call logs a warning and returns an empty name.
 */
using NLog;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Service.NullObject
{
    public class NullAddInNameService : IAddInNameService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public string Name()
        {
            Logger.Warn($"{nameof(NullAddInNameService)}: the add-in has no name.");
            return string.Empty;
        }
    }
}
