namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Enum
{
    /// <summary>
    /// Plain: one word a line with its count after a tab.
    /// </summary>
    public enum ExportFormat
    {
        Plain
    }
}
