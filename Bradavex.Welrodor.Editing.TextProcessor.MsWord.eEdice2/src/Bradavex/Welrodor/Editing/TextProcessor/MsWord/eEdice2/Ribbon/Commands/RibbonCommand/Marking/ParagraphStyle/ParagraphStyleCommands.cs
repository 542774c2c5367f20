using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;
using Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.ParagraphStyle
{
    /// <summary>
    /// Třída představující command nastavující odstavcový styl Normální
    /// </summary>
    [CommandInfo("Značkování - odstavcové styly",
                "Nastav odstavcový styl Normální",
                "Normální",
                "Obsahuje hlavní text pramene (v nepříznakovém odstavci).")]
    public sealed class SetParagraphStyleNormalniCommand : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetParagraphStyleNormalniCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení odstavcového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            // The template check runs before anything is touched. A document not based on the
            // edition template is left unchanged, and the caller receives null.
            if (this.CheckIfTemplateIseEdice())
            {
                // This literal must match the style name in the document exactly, including the
                // diacritic. Renaming or translating the style in the template detaches this
                // command from it.
                this.TemplateRibbon.SetParagraphStyle("Normální");
                return this.TemplateRibbon;
            }
            // Null is the only signal that nothing was applied. The ribbon is returned only after
            // the check passed and the style was set.
            return null;
        }
    }

    /// <summary>
    /// Třída představující command nastavující odstavcový styl Podnadpis
    /// </summary>
    [CommandInfo("Značkování - odstavcové styly",
               "Nastav odstavcový styl Podnadpis",
               "PodnadpisVW",
               "Slouží pro podrobnější členění v rámci větší části textu.")]
    public sealed class SetParagraphStylePodnadpisCommand : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetParagraphStylePodnadpisCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení odstavcového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // "PodnadpisVW" must stay identical to the third CommandInfo value above. The
                // style name and the attribute name are kept as two separate literals, so a change
                // to one must be made to the other.
                this.TemplateRibbon.SetParagraphStyle("PodnadpisVW");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující odstavcový styl Položka rejstříku
    /// </summary>
    [CommandInfo("Značkování - odstavcové styly",
                "Nastav odstavcový styl Položka rejstříku",
                "Polozka_rejstriku",
                "Obsahuje údaj(e) na samostatném řádku, zařazené v rejstříku nebo obsahu (např.s odkazy na strany v originálním textu).")]
    public sealed class SetParagraphStylePolozkaRejstrikuCommand : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetParagraphStylePolozkaRejstrikuCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení odstavcového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // Polozka_rejstriku is for entries on their own line in an index or contents. Per
                // the attribute text it marks whole lines, not words inside running text.
                this.TemplateRibbon.SetParagraphStyle("Polozka_rejstriku");
                return this.TemplateRibbon;
            }
            return null;
        }


    }
    /// <summary>
    /// Třída představující command nastavující odstavcový styl Předmluva
    /// </summary>
    [CommandInfo("Značkování - odstavcové styly",
                "Nastav odstavcový styl Předmluva",
                "Predmluva",
                "obsahuje předmluvy k dílu (dedikační předmluvy, předmluvy ke čtenáři ap.); více předmluv se od sebe odděluje prvkem „Volný řádek“")]
    public sealed class SetParagraphStylePredmluvaCommand : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetParagraphStylePredmluvaCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení odstavcového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // Per the attribute text, several prefaces are separated by a Volny_radek
                // paragraph (SetParagraphStyleVolnyRadek). Consecutive prefaces in this style
                // therefore need that separator between them.
                this.TemplateRibbon.SetParagraphStyle("Predmluva");
                return this.TemplateRibbon;
            }
            return null;
        }


    }
    /// <summary>
    /// Třída představující command nastavující odstavcový styl Titul
    /// </summary>
    [CommandInfo("Značkování - odstavcové styly",
                "Nastav odstavcový styl Titul",
                "Titul",
                "Obsahuje původní titul díla, uvedený v prameni (nejedná se o titul elektronické edice dodaný editorem textu).")]
    public sealed class SetParagraphStyleTitulCommand : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetParagraphStyleTitulCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení odstavcového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // Titul is for the title printed in the source. Per the attribute text, the title
                // of the electronic edition supplied by the editor must not get this style.
                this.TemplateRibbon.SetParagraphStyle("Titul");
                return this.TemplateRibbon;
            }
            return null;
        }


    }
    /// <summary>
    /// Třída představující command nastavující odstavcový styl Titulek obrázku
    /// </summary>
    [CommandInfo("Značkování - odstavcové styly",
                "Nastav odstavcový styl Titulek obrázku",
                "Titulek_obrazku",
                "obsahuje titulek obrázku vloženému do dokumentu; obrázek a jeho titulek se objeví pouze v elektronických knihách; je třeba rozlišit od stylu „popisek k obrázku“, který slouží k zachycení popisku v historickém textu")]

    public sealed class SetParagraphStyleTitulekObrazkuCommand : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetParagraphStyleTitulekObrazkuCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení odstavcového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // Titulek_obrazku is for captions of images inserted into the document. The
                // attribute text keeps it apart from the style for captions found in the
                // historical text, so the two must not be swapped.
                this.TemplateRibbon.SetParagraphStyle("Titulek_obrazku");
                return this.TemplateRibbon;
            }
            return null;
        }


    }
    /// <summary>
    /// Třída představující command nastavující odstavcový styl Verš
    /// </summary>
    [CommandInfo("Značkování - odstavcové styly",
                "Nastav odstavcový styl Verš",
                "Vers",
                "Označuje jednotlivé řádky (verše) veršovaného textu.")]
    public sealed class SetParagraphStyleVersCommand : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetParagraphStyleVersCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení odstavcového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // Vers marks single lines of verse. Indented lines take Vers_odsazeni_1 or
                // Vers_odsazeni_2 instead of this style.
                this.TemplateRibbon.SetParagraphStyle("Vers");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující odstavcový styl Verš - odsazení 1. úrovně
    /// </summary>
    [CommandInfo("Značkování - odstavcové styly",
                "Nastav odstavcový styl Verš - odsazení 1. úrovně",
                "Vers_odsazeni_1",
                null)]
    public sealed class SetParagraphStyleVersOdsaz1UrovneCommand : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetParagraphStyleVersOdsaz1UrovneCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení odstavcového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // First indentation level of a verse line. The second level is the separate style
                // Vers_odsazeni_2, not an extra indent added on top of this one.
                this.TemplateRibbon.SetParagraphStyle("Vers_odsazeni_1");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující odstavcový styl Verš - odsazení 2. úrovně
    /// </summary>
    [CommandInfo("Značkování - odstavcové styly",
                "Nastav odstavcový styl Verš - odsazení 2. úrovně",
                "Vers_odsazeni_2",
                null)]
    public sealed class SetParagraphStyleVersOdsaz2UrovneCommand : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetParagraphStyleVersOdsaz2UrovneCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení odstavcového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // Each indentation level is its own named style. Moving a line between levels
                // means applying a different command, not adjusting the indent.
                this.TemplateRibbon.SetParagraphStyle("Vers_odsazeni_2");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující odstavcový styl Veršovaná předmluva
    /// </summary>
    [CommandInfo("Značkování - odstavcové styly",
                "Nastav odstavcový styl Veršovaná předmluva",
                "Vers_predmluva",
                null)]
    public sealed class SetParagraphStyleVersovanaPredmluvaCommand : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetParagraphStyleVersovanaPredmluvaCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení odstavcového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // Vers_predmluva is a separate style from Predmluva. Applying one does not imply
                // the other.
                this.TemplateRibbon.SetParagraphStyle("Vers_predmluva");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující odstavcový styl Volný řádek
    /// </summary>
    [CommandInfo("Značkování - odstavcové styly",
                 "Nastav odstavcový styl Volný řádek",
                 "Volny_radek",
                 "Označuje prázdný řádek v textu (originálním i přepsaném), který odděluje relativně samostatné části textu(např.básnické skladby, prózu od verše, dopisy z jedné kolekce ap.).")]
    public sealed class SetParagraphStyleVolnyRadek : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetParagraphStyleVolnyRadek(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení odstavcového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // Volny_radek marks an empty line from the source that separates relatively
                // independent parts of the text. It also serves as the separator between prefaces.
                this.TemplateRibbon.SetParagraphStyle("Volny_radek");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

}
