/*
 * Insertion operations for notes, equivalent delimiters, relators, snippets and characters, the
 * last two chosen by string.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Interfaces
{
    public interface IInsertingImplementationContract
    {
        void InsertNote(string noteText);
        void InsertEquivalentDelimiter();
        void InsertRelators();
        void InsertSnippet(string param);
        void InsertCharacter(string tag);
    }
}
