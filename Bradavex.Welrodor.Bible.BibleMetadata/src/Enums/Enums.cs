/*
 * Testament and canon status of a book, written to XML by member name.
 */
namespace Bradavex.Welrodor.Bible.BibleMetadata.Enums
{
    public enum BiblePart
    {
        OldTestament = 1,
        NewTestament = 2
    }

    public enum CanonType
    {
        Canonical        = 0,
        Deuterocanonical = 1
    }
}
