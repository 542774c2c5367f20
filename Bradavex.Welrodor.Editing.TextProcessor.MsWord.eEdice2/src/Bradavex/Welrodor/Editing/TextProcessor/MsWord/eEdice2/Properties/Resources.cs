/*
 * Holds the add-in's fixed strings as compile-time constants, grouped by prefix. They cover Word
 * style names, custom document property names, a registry key path with its value names, and Czech
 * texts for messages and ribbon labels.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Properties
{
    /// <summary>
    /// The add-in's string table: Word style names, keys of the document settings, the registry
    /// key and values written at install time, and the texts shown in the ribbon.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Style names are compared exactly with a style's NameLocal, as FindLastFolio does with
        /// the foliace style. They must therefore match the style names in the documents character
        /// for character.
        /// </summary>
        internal const string StyleName_Standardni_pismo = "standardní písmo";
        internal const string StyleName_Standardni_pismo_odstavce = "Standardní písmo odstavce";
        internal const string StyleName_Poznamka = "poznamka";
        internal const string StyleName_Relator = "relator";
        internal const string StyleName_Delimitator_hesel = "delimitator_hesel";
        internal const string StyleName_Foliace = "foliace";
        internal const string StyleName_CisloVersePoezie = "cislo_verse";
        internal const string StyleName_BibleZkratkaKnihy = "bible_zkratka_knihy";
        internal const string StyleName_BibleCisloKapitoly = "bible_cislo_kapitoly";
        internal const string StyleName_BibleCisloVerse = "bible_cislo_verse";

        internal const string StyleNameLocal_Pramen = "pramen";
        internal const string StyleNameLocal_BibleZkratkaKnihy = "bible_zkratka_knihy";
        internal const string StyleNameLocal_BibleCisloKapitoly = "bible_cislo_kapitoly";
        internal const string StyleNameLocal_BibleCisloVerse = "bible_cislo_verse";

        internal const string CustomProperty_BibleBookIndex = "BibleBookIndex";
        internal const string CustomProperty_BibleChapterIndex = "BibleChapterIndex";
        internal const string CustomProperty_BibleVerseIndex = "BibleVerseIndex";
        internal const string CustomProperty_PaginationValue = "PaginationValue";
        internal const string CustomProperty_PaginationType = "PaginationType";

        /// <summary>
        /// A relative path under a registry hive. The update check window opens it under
        /// HKEY_CURRENT_USER and writes the two value names below into it: BackgroundUpdate as
        /// "snooze" and BackgroundUpdateSnooze as the current time.
        /// </summary>
        internal const string Registry_Sablona_eEdice_KeyPath = @"Software\Bradavex\eEdice";
        internal const string Registry_BackgroundUpdate = "BackgroundUpdate";
        internal const string Registry_BackgroundUpdateSnooze = "BackgroundUpdateSnooze";

        internal const string CustomRecord_InsertPagination = "Vložení paginace";
        internal const string Selection_IsCollapsedInfo = "Není označen žádný text. Označte prosím text, ze kterého se má vytvořit emendace.";
        internal const string InsertEmendation_Caption = "Vložit emendaci";
        internal const string Label_ShowComments = "Zobrazit komentáře";
        internal const string Label_HideComments = "Skrýt komentáře";
        internal const string Label_HighlightInText = "Zvýraznit v textu";
        internal const string Label_HideInText = "Skrýt v textu";
    }
}
