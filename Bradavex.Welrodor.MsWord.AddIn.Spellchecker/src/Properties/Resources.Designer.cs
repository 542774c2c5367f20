namespace Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Properties
{
    /// <summary>
    /// Strongly typed access to the strings in Resources.resx.
    /// </summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string Ribbon_Spellchecker_Chyba_Pri_ziskavani_informaci => ResourceManager.GetString("Ribbon_Spellchecker_Chyba_Pri_ziskavani_informaci", Culture);

        public static string Ribbon_Spellchecker_Chyba__Starocesky_spellchecker => ResourceManager.GetString("Ribbon_Spellchecker_Chyba__Starocesky_spellchecker", Culture);
    }
}
