namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2
{
    /// <summary>
    /// Objekty doplňku dostupné celému sestavení.
    /// </summary>
    internal static class Globals
    {
        /// <summary>
        /// Start doplňku; nastaví ho konstruktor <see cref="eEdice2.ThisAddIn"/>.
        /// </summary>
        internal static ThisAddIn ThisAddIn { get; set; }
    }
}
