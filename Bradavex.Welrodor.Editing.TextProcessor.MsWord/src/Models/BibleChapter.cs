/*
 * A chapter holding its number and a list of verses, which starts empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models
{
    public class BibleChapter : DropDownItem
    {
        public BibleChapter()
        {
            Verses = new List<BibleVerse>();
        }

        public BibleChapter(int number) : this()
        {
            // Zero becomes 1, so new BibleChapter(0).Number is 1; negative numbers are kept as
            // given, and the parameterless constructor leaves Number at 0.
            if (number == 0)
            {
                Number = 1;
            }
            else
            {
                Number = number;
            }
        }

        public int Number { get; set; }

        public List<BibleVerse> Verses { get; set; }

        public BibleVerse GetBibleVerse(string id)
        {
            // Returns the first verse with an exactly equal Id, or null.
            return (Verses.Where(verse => verse.Id == id).FirstOrDefault());
        }

        public BibleVerse GetBibleVerse(int index)
        {
            return (Verses[index]);
        }
    }
}
