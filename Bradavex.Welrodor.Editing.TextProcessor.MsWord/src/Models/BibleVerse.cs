/*
 * A verse identified by its number; a number of 0 is stored as 1, and other values are stored as
 * given.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models
{
    public class BibleVerse : DropDownItem
    {
        public BibleVerse() { }

        public BibleVerse(int number) : this()
        {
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
    }
}
