/*
 * Apertura page type whose only constructor fixes the format to Sestnacterka.
 */
namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani.Format
{
    public sealed class Sestnacterka : Apertura
    {
        public Sestnacterka() :base(FormatKnihy.Sestnacterka) { }
    }
}
