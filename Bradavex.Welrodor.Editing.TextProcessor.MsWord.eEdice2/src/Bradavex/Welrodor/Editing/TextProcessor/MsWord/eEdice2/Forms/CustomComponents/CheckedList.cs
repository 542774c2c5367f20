using System.Collections.Generic;
using System.Windows.Forms;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms.CustomComponents
{
    /// <typeparam name="T">Reference type!!</typeparam>
    public class CheckedList<T> : CheckedListBox
    {

        /// <summary>
        /// Returns the items that are not checked. T must be a reference type because Remove
        /// matches items by equality, and a duplicate item loses only one copy per checked entry.
        /// </summary>
        public List<T> UncheckedItems()
        {
            //Je to trochu obejti, ale ObjectCollection neimplementuje IEnumerable<T>
            var all = Items;
            var checkeds = CheckedItems;

            var result = new List<T>();

            //Nejprve tedy zkopirujeme vsechny
            for (var i = 0; i < all.Count; i++)
            {
                result.Add((T) all[i]);
            }

            //Potom odebereme ty, ktere jsou oznacene
            for (var i = 0; i < checkeds.Count; i++)
            {
                result.Remove((T) checkeds[i]);
            }

            //A zbyde to "toggle" rozdil
            return result;
        }
    }
}
