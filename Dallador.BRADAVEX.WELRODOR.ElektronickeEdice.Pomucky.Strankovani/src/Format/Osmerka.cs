/*
 * Apertura page type whose only constructor fixes the format to Osmerka.
 */
namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani.Format
{
    public sealed class Osmerka : Apertura
    {
        public Osmerka() :base(FormatKnihy.Osmerka) { }
    }
}
