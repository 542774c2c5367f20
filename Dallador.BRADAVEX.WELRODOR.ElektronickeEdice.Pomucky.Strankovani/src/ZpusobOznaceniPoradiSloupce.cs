/*
 * Column-order labelling schemes; members take default values zero through three.
 */
namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani
{
    public enum ZpusobOznaceniPoradiSloupce
    {
        Pismena,
        Cisla,
        Alfabeta,
        Zadne
    }
}
