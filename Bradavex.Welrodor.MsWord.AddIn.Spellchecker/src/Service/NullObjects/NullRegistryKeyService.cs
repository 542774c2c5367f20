/*
 * Implements the registry key service as a no-op that builds nothing. It logs its creation and
 * each Build call.
 */
using Microsoft.Win32;
using Bradavex.Welrodor.MsWord.AddIn.Spellchecker.WindowsRegistry;
using NLog;
using RegistryKey = Bradavex.Welrodor.MsWord.AddIn.Spellchecker.WindowsRegistry.RegistryKey;
namespace Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Service.NullObjects
{
	public class NullRegistryKeyService : IRegistryKeyService
	{

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
		/// Instanciates new NullRegistryKeyService
		/// </summary>
		public NullRegistryKeyService()
		{
			Logger.Info(string.Format("Created instance of the {0}.", "NullRegistryKeyService"));
		}

        /// <inheritdoc />
        public RegistryKey Build(RegistryHive registryHive, string lexiconRegistryKey)
		{
			Logger.Warn(string.Format("Invoked {0} on {1}.", "Build", "NullRegistryKeyService"));
            
			// Returns null, the same result RegistryKeyService.Build gives after an
			// ArgumentException, but without a message box.
			return null;
		}
	}
}
