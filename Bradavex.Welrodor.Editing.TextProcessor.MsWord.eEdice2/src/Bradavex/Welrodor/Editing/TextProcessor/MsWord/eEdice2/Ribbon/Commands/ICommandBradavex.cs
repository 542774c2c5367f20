/*
 * A command that executes and returns a TemplateRibbon.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands
{
    public interface ICommandBradavex
    {
        TemplateRibbon Execute();
    }
}
