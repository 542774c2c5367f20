namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Model
{
    /// <summary>
    /// Where a misspelled word stands in the document, as Word character positions.
    /// </summary>
    public class Occurence
    {
        public Occurence(int start, int end)
        {
            Start = start;
            End = end;
        }

        public int Start { get; }

        public int End { get; }
    }
}
