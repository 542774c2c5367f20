using System.Reflection;
using Bradavex.Welrodor.Software.Updating;
using NLog;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util
{
    /// <summary>
    /// The eEdice2 add-in's version as its assembly carries it, and its conversion to the version
    /// the update check compares.
    /// </summary>
    public static class AssemblyUtil
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The add-in assembly's version as Major.Minor.Build.Revision.
        /// </summary>
        public static string GetExecutingAssemblyVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Converts an assembly version text to a <see cref="SoftwareVersion"/>; a text without four
        /// numbers gives version 0.0.0.0.
        /// </summary>
        public static SoftwareVersion ParseAssemblyVersion(string assemblyVersion)
        {
            if (!SoftwareVersion.TryParse(assemblyVersion, out var softwareVersion))
                Logger.Warn($"Assembly version \"{assemblyVersion}\" could not be parsed.");
            return softwareVersion;
        }
    }
}
