using System.Reflection;
using Bradavex.Welrodor.Software.Updating;
using NLog;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util
{
    /// <summary>
    /// Verze doplňku eEdice2, jak ji nese jeho sestavení, a její převod na verzi, kterou porovnává
    /// kontrola aktualizací.
    /// </summary>
    public static class AssemblyUtil
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Verze sestavení doplňku ve tvaru Major.Minor.Build.Revision.
        /// </summary>
        public static string GetExecutingAssemblyVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Převede text verze sestavení na <see cref="SoftwareVersion"/>; text, který nemá čtyři
        /// čísla, dává verzi 0.0.0.0.
        /// </summary>
        public static SoftwareVersion ParseAssemblyVersion(string assemblyVersion)
        {
            if (!SoftwareVersion.TryParse(assemblyVersion, out var softwareVersion))
                Logger.Warn($"Verzi sestavení \"{assemblyVersion}\" se nepodařilo převést.");
            return softwareVersion;
        }
    }
}
