using System.Collections.Generic;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Model
{
    /// <summary>
    /// A misspelled word with every place it occurs; Count is always the number of occurences.
    /// </summary>
    public class TypingError
    {
        public TypingError(int id, string word)
        {
            Id = id;
            Word = word;
            Occurences = new List<Occurence>();
        }

        public int Id { get; }

        public string Word { get; }

        public IList<Occurence> Occurences { get; }

        public int Count => Occurences.Count;
    }
}
