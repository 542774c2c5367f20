/*
 * Constant settings: the name of an embedded ribbon XML resource, a relative lexicon file path,
 * and registry keys and value names, with the current-user hive as default.
 */
namespace Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Util
{
    public static class AppSettings
    {
        /// <summary>
        /// Embedded resource name, built from the default namespace plus the folder path of
        /// Ribbon.xml, which must match exactly.
        /// </summary>
        public const string RIBBON_XML_RESOURCE         = "Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Ribbon.Ribbon.xml";

        public const string LEXICO_RELATIV_PATH         = @"eEdice\Slovniky\cs-CZ-x-old.lex";
        public const string LEXICO_REGISTRY_KEY         = @"Software\Microsoft\Shared Tools\Proofing Tools\1.0\SpecialtyLexicons\cs-CZ\RIDICS";
        /// <summary>
        /// A const is allowed here because RegistryHive is an enum.
        /// </summary>
        public const Microsoft.Win32.RegistryHive DEFAULT_REGISTRY_HIVE
                                                        = Microsoft.Win32.RegistryHive.CurrentUser;

        public const string SESSION_RESTORER_REGISTRY_KEY
                                                        = @"Software\BRADAVEX\Utility\Word\SessionRestorer";
        public const string SESSION_REGISTRY_VALUE_NAME = @"Executable";
        public const string LEXICO_REGISTRY_VALUE_NAME  = @"Path1";
    }
}
