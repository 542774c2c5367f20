using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;
using Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle
{
    /// <summary>
    /// Unlike every other command in this file, this one applies no named style. Execute runs a
    /// Word macro instead, and the attribute's third value is never passed to Word by this class.
    /// It also differs from "Standardní písmo odstavce", which SetCharacterStyleStandardniPismo
    /// applies.
    /// </summary>
    [CommandInfo("Značkování - Obnovit Znak",
                 "Nastav znakový styl standardní písmo",
                 "Standardní písmo odstavce2",
                 "Originální verze funkcionality Wordu")]
    public sealed class ObnovitZnak : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public ObnovitZnak(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            //Reset
            if (this.CheckIfTemplateIseEdice())
            {
                // Word finds the macro by its name when the button is pressed, so "ResetChar" must
                // be reachable from the active document or a loaded template. Renaming or removing
                // it breaks this command only at run time, not at build time. No exception is
                // caught here, so a failed Run reaches the caller.
                Globals.ThisAddIn.Application.Run("ResetChar");

                // The ribbon is returned even though this method never calls into it. Callers
                // therefore see a successful reset the same way as an applied style.
                return this.TemplateRibbon;
            }
            // Null means the document failed the template check. The macro was not run, so a null
            // result must not be read as a finished reset.
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl interlinearni přípisek mladší rukou, horní index
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl interlineární přípisek mladší rukou, horní index",
                 "pripisek_interlinearni_mladsi_horni_index",
                 "")]
    public sealed class SetCharacterStyleInterlinearniMladsiRukouHorniIndex : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleInterlinearniMladsiRukouHorniIndex(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            // The check comes first, so the style name is never sent to a document that does not
            // use the edition template. In that case the command returns null.
            if (this.CheckIfTemplateIseEdice())
            {
                // The horni_index variant of the mladsi interlinear note is a name of its own. It
                // is not a flag added to a base style.
                this.TemplateRibbon.SetCharacterStyle("pripisek_interlinearni_mladsi_horni_index");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl interlinearni přípisek mladší rukou, torzovité slovo
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl interlineární přípisek mladší rukou, torzovité slovo",
                 "pripisek_interlinearni_mladsi_torzo",
                 "")]
    public sealed class SetCharacterStyleInterlinearniMladsiRukouTorzo : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleInterlinearniMladsiRukouTorzo(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // This is the interlinear torzo variant. The marginal counterpart,
                // pripisek_marginalni_mladsi_torzo, is applied by
                // SetCharacterStyleMarginalniTorzo.
                this.TemplateRibbon.SetCharacterStyle("pripisek_interlinearni_mladsi_torzo");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl interlinearni přípisek soudobou rukou, cizí jazyk
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl interlineární přípisek soudobou rukou, cizí jazyk",
                 "pripisek_interlinearni_soudoby_cizi_jazyk",
                 "")]
    public sealed class SetCharacterStyleInterlinearniSoudobouRukouCiziJazyk : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleInterlinearniSoudobouRukouCiziJazyk(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // The cizi_jazyk suffix also appears on marginal notes and on
                // rekonstrukce_cizi_jazyk. Each combination is its own style with its own command.
                this.TemplateRibbon.SetCharacterStyle("pripisek_interlinearni_soudoby_cizi_jazyk");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl interlinearni přípisek soudobou rukou, cizí jazyk, horní index
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl interlineární přípisek soudobou rukou, cizí jazyk, horní index",
                 "pripisek_interlinearni_soudoby_cizi_jazyk_horni_index",
                 "")]
    public sealed class SetCharacterStyleInterlinearniSoudobouRukouCiziJazykHorniIndex : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleInterlinearniSoudobouRukouCiziJazykHorniIndex(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // The suffixes appear in a fixed order: cizi_jazyk, then horni_index. The literal
                // must keep that order to match the template.
                this.TemplateRibbon.SetCharacterStyle("pripisek_interlinearni_soudoby_cizi_jazyk_horni_index");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl interlinearni přípisek soudobou rukou, doplněný text
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl interlineární přípisek soudobou rukou, doplněný text",
                 "pripisek_interlinearni_soudoby_doplneny_text",
                 "")]
    public sealed class SetCharacterStyleInterlinearniSoudobouRukouDoplnenyText : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleInterlinearniSoudobouRukouDoplnenyText(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // The doplneny_text variant is a distinct name. Keep it equal to the attribute's
                // third value when editing either one.
                this.TemplateRibbon.SetCharacterStyle("pripisek_interlinearni_soudoby_doplneny_text");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl interlinearni přípisek soudobou rukou, horní index
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl interlineární přípisek soudobou rukou, horní index",
                 "pripisek_interlinearni_soudoby_horni_index",
                 "")]
    public sealed class SetCharacterStyleInterlinearniSoudobouRukouHorniIndex : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleInterlinearniSoudobouRukouHorniIndex(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // The soudoby counterpart of pripisek_interlinearni_mladsi_horni_index. Only the
                // hand part of the name differs.
                this.TemplateRibbon.SetCharacterStyle("pripisek_interlinearni_soudoby_horni_index");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl interlinearni přípisek soudobou rukou, torzovité slovo
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl interlineární přípisek soudobou rukou, torzovité slovo",
                 "pripisek_interlinearni_soudoby_torzo",
                 "")]
    public sealed class SetCharacterStyleInterlinearniSoudobouRukouTorzo : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleInterlinearniSoudobouRukouTorzo(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // The soudoby torzo variant. The marginal equivalent is
                // pripisek_marginalni_soudoby_torzo.
                this.TemplateRibbon.SetCharacterStyle("pripisek_interlinearni_soudoby_torzo");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl marginalni přípisek mladší rukou
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl marginální přípisek mladší rukou",
                 "pripisek_marginalni_mladsi",
                 "")]
    public sealed class SetCharacterStyleMarginalniMladsiRukou : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleMarginalniMladsiRukou(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // This is the base marginal style with no suffix. Every suffixed marginal style is
                // a separate name, not this one with extra attributes.
                this.TemplateRibbon.SetCharacterStyle("pripisek_marginalni_mladsi");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl pripisek_marginalni_mladsi_cizi_jazyk
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl marginální přípisek mladší rukou, cizí jazyk",
                 "pripisek_marginalni_mladsi_cizi_jazyk",
                 "")]
    public sealed class SetCharacterStyleMarginalniMladsiRukouCiziJazyk : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleMarginalniMladsiRukouCiziJazyk(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // The marginal cizi_jazyk variant for mladsi. The interlinear mladsi set in this
                // file has no cizi_jazyk command.
                this.TemplateRibbon.SetCharacterStyle("pripisek_marginalni_mladsi_cizi_jazyk");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl pripisek_marginalni_mladsi_cizi_jazyk_horni_index
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl marginální přípisek mladší rukou, cizí jazyk, horní index",
                 "pripisek_marginalni_mladsi_cizi_jazyk_horni_index",
                 "")]
    public sealed class SetCharacterStyleMarginalniMladsiRukouCiziJazykHorniIndex : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleMarginalniMladsiRukouCiziJazykHorniIndex(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // Same suffix order as the interlinear styles: cizi_jazyk before horni_index.
                this.TemplateRibbon.SetCharacterStyle("pripisek_marginalni_mladsi_cizi_jazyk_horni_index");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl pripisek_marginalni_mladsi_doplneny_text
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl marginální přípisek mladší rukou, doplněný text",
                 "pripisek_marginalni_mladsi_doplneny_text",
                 "")]
    public sealed class SetCharacterStyleMarginalniMladsiRukouDoplnenyText : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleMarginalniMladsiRukouDoplnenyText(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // Marginal doplneny_text variant for mladsi. It has no interlinear mladsi
                // counterpart among these commands.
                this.TemplateRibbon.SetCharacterStyle("pripisek_marginalni_mladsi_doplneny_text");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl pripisek_marginalni_mladsi_horni_index
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl marginální přípisek mladší rukou, horní index",
                 "pripisek_marginalni_mladsi_horni_index",
                 "")]
    public sealed class SetCharacterStyleMarginalniMladsiRukouHorniIndex : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleMarginalniMladsiRukouHorniIndex(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // Marginal horni_index variant. It pairs with
                // pripisek_interlinearni_mladsi_horni_index, which differs only in placement.
                this.TemplateRibbon.SetCharacterStyle("pripisek_marginalni_mladsi_horni_index");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl marginalni přípisek soudobou rukou
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl marginální přípisek soudobou rukou",
                 "pripisek_marginalni_soudoby",
                 "")]
    public sealed class SetCharacterStyleMarginalniSoudobouRukou : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleMarginalniSoudobouRukou(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // The base soudoby marginal style. The suffixed variants below each repeat the
                // full name rather than extending this one.
                this.TemplateRibbon.SetCharacterStyle("pripisek_marginalni_soudoby");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl pripisek_marginalni_soudoby_cizi_jazyk
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl marginální přípisek soudobou rukou, cizí jazyk",
                 "pripisek_marginalni_soudoby_cizi_jazyk",
                 "")]
    public sealed class SetCharacterStyleMarginalniSoudobouRukouCiziJazyk : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleMarginalniSoudobouRukouCiziJazyk(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // Marginal cizi_jazyk variant for soudoby. It differs from the interlinear one
                // only in the placement part of the name.
                this.TemplateRibbon.SetCharacterStyle("pripisek_marginalni_soudoby_cizi_jazyk");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl pripisek_marginalni_soudoby_cizi_jazyk_horni_index
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl marginální přípisek soudobou rukou, cizí jazyk, horní index",
                 "pripisek_marginalni_soudoby_cizi_jazyk_horni_index",
                 "")]
    public sealed class SetCharacterStyleMarginalniSoudobouRukouCiziJazykHorniIndex : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleMarginalniSoudobouRukouCiziJazykHorniIndex(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // The longest name in the family. All four parts (placement, hand, cizi_jazyk,
                // horni_index) must match the template exactly.
                this.TemplateRibbon.SetCharacterStyle("pripisek_marginalni_soudoby_cizi_jazyk_horni_index");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl pripisek_marginalni_soudoby_doplneny_text
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl marginální přípisek soudobou rukou, doplněný text",
                 "pripisek_marginalni_soudoby_doplneny_text",
                 "")]
    public sealed class SetCharacterStyleMarginalniSoudobouRukouDoplnenyText : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleMarginalniSoudobouRukouDoplnenyText(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // Marginal doplneny_text variant for soudoby. It pairs with
                // pripisek_interlinearni_soudoby_doplneny_text.
                this.TemplateRibbon.SetCharacterStyle("pripisek_marginalni_soudoby_doplneny_text");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl pripisek_marginalni_soudoby_horni_index
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl marginální přípisek soudobou rukou, horní index",
                 "pripisek_marginalni_soudoby_horni_index",
                 "")]
    public sealed class SetCharacterStyleMarginalniSoudobouRukouHorniIndex : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleMarginalniSoudobouRukouHorniIndex(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // Marginal horni_index variant for soudoby. It pairs with
                // pripisek_interlinearni_soudoby_horni_index.
                this.TemplateRibbon.SetCharacterStyle("pripisek_marginalni_soudoby_horni_index");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl pripisek_marginalni_soudoby_torzo
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl marginální přípisek soudobou rukou, torzovité slovo",
                 "pripisek_marginalni_soudoby_torzo",
                 "")]
    public sealed class SetCharacterStyleMarginalniSoudobouRukouTorzo : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleMarginalniSoudobouRukouTorzo(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // Marginal torzo variant for soudoby. The mladsi one is applied by
                // SetCharacterStyleMarginalniTorzo, whose class name does not say so.
                this.TemplateRibbon.SetCharacterStyle("pripisek_marginalni_soudoby_torzo");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl pripisek_marginalni_mladsi_torzo
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl marginální přípisek mladší rukou, torzovité slovo",
                 "pripisek_marginalni_mladsi_torzo",
                 "")]
    public sealed class SetCharacterStyleMarginalniTorzo : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleMarginalniTorzo(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // The class name leaves out the hand, but the style applied is
                // pripisek_marginalni_mladsi_torzo. The soudoby counterpart is
                // SetCharacterStyleMarginalniSoudobouRukouTorzo. Search by style name, not class
                // name, when looking for the mladsi variant.
                this.TemplateRibbon.SetCharacterStyle("pripisek_marginalni_mladsi_torzo");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl rekonstrukce
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl rekonstrukce",
                 "rekonstrukce",
                 "")]
    public sealed class SetCharacterStyleRekonstrukce : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleRekonstrukce(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // The rekonstrukce name has no pripisek prefix. It is a separate style from the
                // note family above.
                this.TemplateRibbon.SetCharacterStyle("rekonstrukce");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl rekonstrukce (cizí jazyk)
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl rekonstrukce (cizí jazyk)",
                 "rekonstrukce_cizi_jazyk",
                 "")]
    public sealed class SetCharacterStyleRekonstrukceCiziJazyk : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleRekonstrukceCiziJazyk(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // This is the cizi_jazyk form of rekonstrukce. It is a name of its own, not
                // rekonstrukce with a language setting added.
                this.TemplateRibbon.SetCharacterStyle("rekonstrukce_cizi_jazyk");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl ruznocteni
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl různočtení",
                 "ruznocteni",
                 "")]
    public sealed class SetCharacterStyleRuznocteni : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleRuznocteni(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // The literal has no diacritic, while the attribute title spells it "různočtení".
                // Only the third attribute value has to equal this string.
                this.TemplateRibbon.SetCharacterStyle("ruznocteni");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl soudoby_korektor
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl soudobý korektor",
                 "soudoby_korektor",
                 "")]
    public sealed class SetCharacterStyleSoudobyKorektor : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleSoudobyKorektor(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // The literal uses an underscore where the attribute title uses a space, so the
                // two must not be aligned with each other.
                this.TemplateRibbon.SetCharacterStyle("soudoby_korektor");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující standardni pismo znakoveho stylu
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl standardní písmo",
                 "Standardní písmo odstavce",
                 "")]
    public sealed class SetCharacterStyleStandardniPismo : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleStandardniPismo(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // This name contains spaces and diacritics, unlike the snake_case character styles
                // around it. It must still match the document's style name character for
                // character, and it must stay equal to the third CommandInfo value above.
                this.TemplateRibbon.SetCharacterStyle("Standardní písmo odstavce");
                return this.TemplateRibbon;
            }
            return null;
        }


    }

    /// <summary>
    /// Třída představující command nastavující znakový styl textovy_orientator
    /// </summary>
    [CommandInfo("Značkování - znakové styly",
                 "Nastav znakový styl textový orientátor",
                 "textovy_orientator",
                 "")]
    public sealed class SetCharacterStyleTextovyOrientator : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Konstruktor, který inicializuje privátní proměnné.
        /// <param name="templateRibbon">template ribbon</param>
        /// <param name="templateChecker">template checker</param>
        /// </summary>
        public SetCharacterStyleTextovyOrientator(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// Provede nastavení znakového stylu
        /// </summary>
        /// <returns>Odkaz na upravený template ribbon</returns>
        public TemplateRibbon Execute()
        {
            if (this.CheckIfTemplateIseEdice())
            {
                // As with every command here, this literal must equal the attribute's third value
                // and the style name in the document.
                this.TemplateRibbon.SetCharacterStyle("textovy_orientator");
                return this.TemplateRibbon;
            }
            return null;
        }


    }



}
