/*
 * A sealed Apertura subtype built only through Apertura's parameterless constructor.
 */
namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani.Format
{
    public sealed class Dvaatricitka : Apertura
    {
        public Dvaatricitka() : base() { }
    }
}
