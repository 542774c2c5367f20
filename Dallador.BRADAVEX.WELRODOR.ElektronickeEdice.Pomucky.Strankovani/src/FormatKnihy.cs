/*
 * Book formats with explicit values. Stranka's factories map List to Pagina types, Folio to Folio,
 * and Kvart through Ctyriadvacitka to Apertura. Dvaatricitka falls to their error branches.
 */
namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani
{
    /// <summary>
    /// Definuje možné formáty knihy
    /// </summary>
    public enum FormatKnihy
    {
        /// <summary>
        /// jednolistový formát knihy
        /// </summary>
        List=1,
        
                    Folio=2,
                        Kvart=4,
                            Osmerka=8,
                                    Dvanacterka=12,
                                                Sestnacterka=16,
                                                    Ctyriadvacitka=24,
                                                Dvaatricitka=32
    }
}
