using Bradavex.Welrodor.MsWord.AddIn.Spellchecker.WindowsRegistry;
namespace Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Service
{
	/// <summary>
	/// The null implementation ignores Enable and Disable and always reports false from IsEnabled.
	/// A false result may therefore mean no working service is present.
	/// </summary>
	public interface ICustomLexiconService
	{
		/// <summary>
		/// Enables the custom lexicon.
		/// </summary>
		/// <param name="registryKey">Registry key.</param>
		/// <param name="lexiconPath">Path to the lexicon.</param>
		void Enable(RegistryKey registryKey, string lexiconPath);
		/// <summary>
		/// Disables the custom lexicon.
		/// </summary>
		/// <param name="registryKey">Registry key.</param>
		void Disable(RegistryKey registryKey);

		/// <summary>
		/// Determines if a lexicon is enabled.
		/// </summary>
		/// <returns>
		///   <c>true</c> if the lexicon is enabled; otherwise, <c>false</c>.
		/// </returns>
		/// <param name="registryKey">Registry key.</param>
		/// <param name="lexiconRelativePath">Path to the lexicon.</param>
		bool IsEnabled(RegistryKey registryKey, string lexiconRelativePath);
	}
}
