/*
 * Number notations; Pagina keeps a page's notation across stepping.
 */
namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani
{
    public enum FormatCisla
    {
        Arabske,
        Rimske,
        Slovni,
        Pravni
    }
}
