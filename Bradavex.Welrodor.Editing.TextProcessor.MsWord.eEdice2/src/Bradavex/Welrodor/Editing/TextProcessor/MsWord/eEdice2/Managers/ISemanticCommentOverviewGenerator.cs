/*
 * Generates output to a directory and file name, optionally opening the result.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Managers
{
    public interface ISemanticCommentOverviewGenerator
    {
        void Generate(string directory, string fileName, bool openAfterGenerate);
    }
}
