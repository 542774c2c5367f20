/*
 * Show and hide operations for UI panes: semantic comments, vertical and horizontal revisions, a
 * horizontal comments pane, and the special pane itself.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.UI.Util
{
    public interface ISpecialPane
    {
        void ShowSemanticComments();
        void HideSemanticComments();
        void HideSpecialPane();
        void ShowVerticalRevisionsPane();
        void ShowHorizontalRevisionsPane();
        void ShowHorizontalCommentsPane();
    }
}
