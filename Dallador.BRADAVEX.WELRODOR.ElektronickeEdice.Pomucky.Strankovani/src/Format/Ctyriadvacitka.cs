/*
 * Apertura page type whose only constructor fixes the format to Ctyriadvacitka.
 */
namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani.Format
{
    public sealed class Ctyriadvacitka : Apertura
    {
        public Ctyriadvacitka():base(FormatKnihy.Ctyriadvacitka) 
        {
        }

    }
}
