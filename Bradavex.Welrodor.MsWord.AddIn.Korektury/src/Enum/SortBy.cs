/*
 * The two orders of the typing-error list: by word or by count.
 */
namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Enum
{
    public enum SortBy
    {
        Lexicographically,
        Frequency
    }
}
