/*
 * Three-way removal outcome: Cancel, Yes or No.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms
{
    public enum RemoveResult { Cancel, Yes, No }
}
