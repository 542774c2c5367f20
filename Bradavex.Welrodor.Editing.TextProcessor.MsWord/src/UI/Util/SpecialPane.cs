/*
 * Controls Word's special split pane and the display of revisions and comments for the active
 * window of the active document. The factory checks each object on the path from the application
 * to the window view and the comments, logs the first one that is null, and returns a
 * NullSpecialPane in that case. Otherwise it captures both objects once, and every later call uses
 * them. Showing or hiding semantic comments also closes any special pane.
 */
using Microsoft.Office.Interop.Word;
using NLog;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core;
using Bradavex.Welrodor.TextEditingTools.Commons;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.UI.Util
{
    /// <summary>
    /// The provider for the special pane where revisions and comments are showed.
    /// </summary>
    public sealed class SpecialPane : ISpecialPane
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Captured at creation, so later calls act on that window even if another window becomes
        /// active.
        /// </summary>
        private readonly View m_activeWindowView;
        private readonly Comments m_activeDocumentComments;

        private SpecialPane(View activeWindowView, Comments activeDocumentComments)
        {
            Guard.ArgumentNotNull(nameof(activeWindowView), activeWindowView, Logger);
            Guard.ArgumentNotNull(nameof(activeDocumentComments), activeDocumentComments, Logger);

            m_activeWindowView = activeWindowView;
            m_activeDocumentComments = activeDocumentComments;
        }

        public static class Factory
        {
            private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

            /// <summary>
            /// Creates an instance of the special pane provider.
            /// </summary>
            public static ISpecialPane Create(WordApplication wordApplication)
            {
                if (wordApplication == null)
                {
                    Logger.Error("Instance of the wordApplication is null.");
                    return new NullSpecialPane();
                }

                // The checks run in path order, so an earlier null stops the chain before a later
                // property is read through it.
                if (wordApplication.ActiveDocument == null)
                {
                    Logger.Error("Instance of the ActiveDocument is null.");
                    return new NullSpecialPane();
                }

                if (wordApplication.ActiveDocument.ActiveWindow == null)
                {
                    Logger.Error("Instance of the ActiveWindow is null.");
                    return new NullSpecialPane();
                }

                if (wordApplication.ActiveDocument.Comments == null)
                {
                    Logger.Error("Instance of the Comments is null.");
                    return new NullSpecialPane();
                }

                if (wordApplication.ActiveDocument.ActiveWindow.View == null)
                {
                    Logger.Error("Instance of the View is null.");
                    return new NullSpecialPane();
                }

                // Each property access is a fresh COM call, so the objects are read again here
                // after the checks.
                var view = wordApplication.ActiveDocument.ActiveWindow.View;
                var comments = wordApplication.ActiveDocument.Comments;
                return new SpecialPane(view, comments);
            }
        }

        public void ShowSemanticComments()
        {
            ShowSemanticComments(true);
        }

        public void HideSemanticComments()
        {
            ShowSemanticComments(false);
        }

        /// <summary>
        /// Sets whether revisions and comments are shown, then always closes the special pane, so
        /// both public callers leave no split open.
        /// </summary>
        private void ShowSemanticComments(bool show)
        {
            m_activeWindowView.ShowRevisionsAndComments = show;
            HideSpecialPane();
        }

        public void HideSpecialPane()
        {
            m_activeWindowView.SplitSpecial = WdSpecialPane.wdPaneNone;
        }

        public void ShowVerticalRevisionsPane()
        {
            m_activeWindowView.SplitSpecial = WdSpecialPane.wdPaneRevisionsVert;
        }

        public void ShowHorizontalRevisionsPane()
        {
            m_activeWindowView.SplitSpecial = WdSpecialPane.wdPaneRevisionsHoriz;
        }

        public void ShowHorizontalCommentsPane()
        {
            // With no comments, the call changes nothing and leaves any open pane as it was.
            if (m_activeDocumentComments.Count > 0)
            {
                m_activeWindowView.SplitSpecial = WdSpecialPane.wdPaneComments;
            }
        }
    }
}
