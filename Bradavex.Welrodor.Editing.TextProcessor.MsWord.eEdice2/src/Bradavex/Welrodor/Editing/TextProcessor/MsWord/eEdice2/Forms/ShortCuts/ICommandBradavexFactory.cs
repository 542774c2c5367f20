/*
 * Creates commands from one or two object arguments; the second defaults to null.
 */
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms.ShortCuts
{
    public interface ICommandBradavexFactory
    {
        ICommandBradavex CreateInstance(object param, object param2 = null);
    }
}
