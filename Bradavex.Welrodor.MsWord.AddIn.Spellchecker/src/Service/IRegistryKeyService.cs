using Microsoft.Win32;
using Bradavex.Welrodor.MsWord.AddIn.Spellchecker.WindowsRegistry;
using RegistryKey = Bradavex.Welrodor.MsWord.AddIn.Spellchecker.WindowsRegistry.RegistryKey;
namespace Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Service
{
    /// <summary>
    /// Implementations may return null. Both implementations shown do so, so every caller needs a
    /// null check.
    /// </summary>
    public interface IRegistryKeyService
	{
		/// <summary>
		/// Builds the RegistyKey.
		/// </summary>
		/// <returns>registry key instance</returns>
		/// <param name="registryHive">root node</param>
		/// <param name="lexiconRegistryKey">The path to the key starting from root</param>
		RegistryKey Build(RegistryHive registryHive, string lexiconRegistryKey);
	}
}
