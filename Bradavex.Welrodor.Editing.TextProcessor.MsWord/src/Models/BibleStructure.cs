/*
 * The root of the tree is a list of books, looked up either by Id, giving the first match or null,
 * or by index, which throws when out of range.
 */
using System.Collections.Generic;
using System.Linq;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models
{
    public class BibleStructure
    {
        public List<BibleBook> Books { get; }

        public BibleStructure()
        {
            Books = new List<BibleBook>();
        }

        public BibleBook GetBibleBook(string id)
        {
            return (Books.Where(book => book.Id == id).FirstOrDefault());
        }

        public BibleBook GetBibleBook(int index)
        {
            return (Books[index]);
        }
    }
}
