/*
 * Declares an empty public class with no members.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.TextModification
{
    public class Replacing
    {
    }
}
