/*
 * A sealed Apertura subtype whose constructors each pass FormatKnihy.Dvanacterka to the matching
 * Apertura constructor, with optional oznaceni and nasobitelPosloupnosti.
 */
namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani.Format
{
    public sealed class Dvanacterka : Apertura
    {
        public Dvanacterka() : base(FormatKnihy.Dvanacterka) { }

        public Dvanacterka(string oznaceni) : base(oznaceni, FormatKnihy.Dvanacterka)
        {
        }

        public Dvanacterka(string oznaceni, byte nasobitelPosloupnosti) : base(oznaceni, FormatKnihy.Dvanacterka, nasobitelPosloupnosti)
        {
        }


    }
}
