namespace Bradavex.Welrodor.TextEditingTools.AddInSettings.Resource {
    /// <summary>
    ///   Třída prostředku úplně silného typu (tzn. StronglyTypedResourceBuilder
    ///   automaticky z nástroje jako ResGen nebo Visual Studio.
    ///   Chcete-li přidat nebo odebrat člena, upravte soubor .ResX a potom znovu spusťte nástroj ResGen
    ///   s cílem /str nebo znovu sestavte projekt VS.
    /// </summary>
    // Pro tuto třídu byl vygenerován pomocí třídy StronglyTypedResourceBuilder
    // třída pomocí nástroje jako ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člena, upravte soubor .ResX a pak spusťte ResGen
    // s přepínačem /str nebo přestavte projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   Vrací zpět používanou instanci ResourceManager uložen v této třídě.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Bradavex.Welrodor.TextEditingTools.AddInSettings.Resource.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše aktuální vlastnost CurrentUICulture aktuální instance vlákna
        ///   pro všechna vyhledávání prostředků pomocí třídy Resource úplně silného typu.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Porovnáváme objekt pro: {0} je null.
        /// </summary>
        public static string ComparedObjectIsNull {
            get {
                return ResourceManager.GetString("ComparedObjectIsNull", resourceCulture);
            }
        }
    }
}
