using NLog;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Service.NullObject
{
    public class NullAddInNameSevice : IAddInNameService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public string Name()
        {
            Logger.Warn($"{nameof(NullAddInNameSevice)}: the add-in has no name.");
            return string.Empty;
        }
    }
}
