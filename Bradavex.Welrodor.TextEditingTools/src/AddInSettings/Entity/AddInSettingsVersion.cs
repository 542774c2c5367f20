using NLog;
using Bradavex.Welrodor.TextEditingTools.AddInSettings.Resource;

namespace Bradavex.Welrodor.TextEditingTools.AddInSettings.Entity
{
    /// <summary>
    /// Version pair read from stored settings; compared by major only for compatibility, by both
    /// parts for equality.
    /// </summary>
    public class AddInSettingsVersion
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public int MajorVersion { get; set; }

        public int MinorVersion { get; set; }

        /// <summary>
        /// Ověřuje, zda jsou dvě verze konfigurace doplňku kompatibilní.
        /// </summary>
        /// <param name="addInSettingsVersion">Verze konfigurace doplňku, se kterou se porovnává</param>
        /// <returns>true - kompatibilní; false - nekompatibilní</returns>
        public bool IsCompatible(AddInSettingsVersion addInSettingsVersion)
        {
            // A null argument is logged and reported as incompatible instead of throwing.
            if (addInSettingsVersion == null)
            {
                Logger.Warn(Resource.Resource.ComparedObjectIsNull, nameof(addInSettingsVersion));
                return false;
            }

            // Minor version is ignored here: 2.1 and 2.7 are compatible, 2.1 and 3.1 are not.
            if (MajorVersion == addInSettingsVersion.MajorVersion)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Ověřuje, zda jsou dvě verze konfigurace doplňku stejné.
        /// </summary>
        /// <param name="addInSettingsVersion"></param>
        /// <returns>true - stejné; false - nestejné</returns>
        public bool IsEqual(AddInSettingsVersion addInSettingsVersion)
        {
            if (addInSettingsVersion == null)
            {
                Logger.Warn(Resource.Resource.ComparedObjectIsNull, nameof(addInSettingsVersion));
                return false;
            }

            // Both parts must match: 2.1 equals only 2.1.
            if ((MajorVersion == addInSettingsVersion.MajorVersion)
                && (MinorVersion == addInSettingsVersion.MinorVersion))
            {
                return true;
            }

            return false;
        }
    }
}
