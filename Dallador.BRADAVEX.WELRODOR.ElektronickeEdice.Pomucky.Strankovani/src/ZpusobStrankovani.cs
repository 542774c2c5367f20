/*
 * Paging schemes with default values zero through two, separate from FormatKnihy.
 */
namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani
{
    public enum ZpusobStrankovani
    {
        Folio,
        Strana,
        Apertura
    }
}
