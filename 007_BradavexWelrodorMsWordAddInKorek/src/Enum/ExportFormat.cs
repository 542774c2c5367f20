namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Enum
{
    /// <summary>
    /// Plain: one word a line with its count after a tab; Csv: "Slovo;Četnost" rows with a header.
    /// </summary>
    public enum ExportFormat
    {
        Plain,
        Csv
    }
}
