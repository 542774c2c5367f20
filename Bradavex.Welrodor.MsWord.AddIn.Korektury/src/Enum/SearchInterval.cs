namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Enum
{
    /// <summary>
    /// The part of the document that the typing-error check goes through.
    /// </summary>
    public enum SearchInterval
    {
        WholeDocument
    }
}
