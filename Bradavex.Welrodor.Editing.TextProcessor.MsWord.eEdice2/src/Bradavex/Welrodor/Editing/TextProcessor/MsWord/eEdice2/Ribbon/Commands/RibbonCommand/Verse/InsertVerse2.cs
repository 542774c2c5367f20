/*
 * Ribbon command that runs TemplateRibbon.ButtonInsertVers_Callback when CheckIfTemplateIseEdice
 * passes, returning the ribbon, or null when the check fails.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Verse {
    using Template = Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;
    [CommandInfo("Verš", "Vložit verš (poezie)", "VersVlozit", "Pokud je označeno více řádků s odstavcovým stylem pro verš, pak je na začátek každého řádku vloženo označení verše podle standardních pravidel.")]
    public sealed class InsertVerse2 : RibbonCommandBase, ICommandBradavex {

        public InsertVerse2(TemplateRibbon templateRibbon, Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }

        public TemplateRibbon Execute() {
            if (CheckIfTemplateIseEdice()) {
                // The ribbon callback is called directly, with null in place of the control it
                // would normally receive from Office.
                TemplateRibbon.ButtonInsertVers_Callback(null);
                return TemplateRibbon;
            }
            return null;
        }
    }
}
