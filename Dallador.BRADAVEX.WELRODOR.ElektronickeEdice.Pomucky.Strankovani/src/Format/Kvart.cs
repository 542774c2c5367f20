/*
 * Apertura page type whose only constructor fixes the format to Kvart.
 */
namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani.Format
{
    public sealed class Kvart : Apertura
    {
        public Kvart() :base(FormatKnihy.Kvart) { }
    }
}
