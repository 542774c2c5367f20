/*
 * Holds a registry key as a hive and a non-empty path, and joins them into the full name the
 * static Registry methods take, e.g. CurrentUser with Software\X gives
 * HKEY_CURRENT_USER\Software\X. The path check runs in the constructor, so Create, Factory.Build
 * and the subclasses' constructors all throw for a null or empty path.
 */
using System;
using Microsoft.Win32;

namespace Bradavex.Welrodor.TextEditingTools.Commons.WindowsRegistry
{
    /// <summary>
    /// A registry key named by its hive and path; FullKey is the form Registry.GetValue and SetValue take.
    /// </summary>
    public class RegistryKey
    {
        public RegistryHive Hive { get; }

        public string Path { get; }

        /// <summary>
        /// Built on each read, so a hive outside the five handled, such as
        /// RegistryHive.PerformanceData, is accepted when the key is made and throws
        /// ArgumentException only here.
        /// </summary>
        public string FullKey => HiveName(Hive) + "\\" + Path;

        protected RegistryKey(RegistryHive hive, string path)
        {
            Guard.ArgumentNotNullOrEmpty(nameof(path), path);
            Hive = hive;
            Path = path;
        }

        public static RegistryKey Create(RegistryHive hive, string path)
        {
            return new RegistryKey(hive, path);
        }

        private static string HiveName(RegistryHive hive)
        {
            switch (hive)
            {
                case RegistryHive.ClassesRoot: return "HKEY_CLASSES_ROOT";
                case RegistryHive.CurrentUser: return "HKEY_CURRENT_USER";
                case RegistryHive.LocalMachine: return "HKEY_LOCAL_MACHINE";
                case RegistryHive.Users: return "HKEY_USERS";
                case RegistryHive.CurrentConfig: return "HKEY_CURRENT_CONFIG";
                default: throw new ArgumentException("Nepodporovaný kořen registru.", nameof(hive));
            }
        }

        public static class Factory
        {
            public static RegistryKey Build(RegistryHive hive, string path)
            {
                return Create(hive, path);
            }
        }
    }
}
