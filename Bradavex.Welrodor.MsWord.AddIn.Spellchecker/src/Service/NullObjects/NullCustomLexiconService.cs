using Bradavex.Welrodor.MsWord.AddIn.Spellchecker.WindowsRegistry;
using NLog;

namespace Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Service.NullObjects
{
	public class NullCustomLexiconService : ICustomLexiconService
	{
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
		/// Instanciates new NullCustomLexiconService
		/// </summary>
		public NullCustomLexiconService()
		{
            Logger.Info(string.Format("Created instance of the {0}.", "NullCustomLexiconService"));
        }

		///<inheritdoc />
		public void Enable(RegistryKey registryKey, string lexiconPath)
		{
		    Logger.Warn(string.Format("Invoked {0} on {1}.", "Enable", "NullCustomLexiconService"));
        }

		///<inheritdoc />
		public void Disable(RegistryKey registryKey)
		{
		    Logger.Warn(string.Format("Invoked {0} on {1}.", "Disable", "NullCustomLexiconService"));
		}

        ///<inheritdoc />
        public bool IsEnabled(RegistryKey registryKey, string lexiconRelativePath)
        {
            Logger.Warn(string.Format("Invoked {0} on {1}.", "IsEnabled", "NullCustomLexiconService"));
            // Always false, so callers see the lexicon as disabled whatever key or path they pass.
            return false;
        }
    }
}
