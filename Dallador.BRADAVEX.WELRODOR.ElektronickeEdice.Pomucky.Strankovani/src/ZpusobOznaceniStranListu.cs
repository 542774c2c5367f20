/*
 * Leaf-side label schemes; StranaListu maps Rv to r/v and Ab to a/b.
 */
namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani
{
    public enum ZpusobOznaceniStranListu
    {
        Rv,
        Ab
    }
}
