namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2
{
    /// <summary>
    /// Add-in objects available to the whole assembly.
    /// </summary>
    internal static class Globals
    {
        /// <summary>
        /// The add-in; set by the <see cref="eEdice2.ThisAddIn"/> constructor.
        /// </summary>
        internal static ThisAddIn ThisAddIn { get; set; }
    }
}
