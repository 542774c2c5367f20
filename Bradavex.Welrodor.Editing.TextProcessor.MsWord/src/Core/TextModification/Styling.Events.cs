namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.TextModification
{
    public partial class Styling
    {
        /// <summary>
        /// Subscribes the handler to the selection changes of the WordApplication once, so the
        /// cached range info is read again after each change.
        /// </summary>
        private void RebindOnWindowSelectionChangeEventHandler()
        {
            m_wordApplication.OnSelectionChanged -= ApplicationOnWindowSelectionChange;
            m_wordApplication.OnSelectionChanged += ApplicationOnWindowSelectionChange;
        }
    }
}
