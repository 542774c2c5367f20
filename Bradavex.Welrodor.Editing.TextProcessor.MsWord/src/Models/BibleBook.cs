/*
 * A book in a three-level tree of books, chapters and verses, starting with an empty chapter list
 * that callers fill in.
 */
using System.Collections.Generic;
using System.Linq;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models
{
    public class BibleBook : DropDownItem
    {
        public BibleBook()
        {
            Chapters = new List<BibleChapter>();
        }

        public BibleBook(string abbreviation, string name) : this()
        {
            Abbreviation = abbreviation;
            Name = name;
        }

        public string Abbreviation { get; set; }

        public string Name { get; set; }

        public List<BibleChapter> Chapters { get; set; }

        public BibleChapter GetBibleChapter(string id)
        {
            // Returns the first chapter whose Id matches exactly, or null when none does.
            return (Chapters.Where(chapter => chapter.Id == id).FirstOrDefault());
        }

        public BibleChapter GetBibleChapter(int index)
        {
            // Throws ArgumentOutOfRangeException when the index is outside the list.
            return (Chapters[index]);
        }
    }
}
