// Stand-in for Word (not Word itself): what an add-in's start subscribes to beyond the object model
// the add-ins' code calls: the Application events Word raises when a document is created or opened
// and when a document window is activated (their delegates are the first commit's declarations in
// Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2/src/Microsoft), and Document.Activate, by which a host brings a document's window to
// the front.
namespace Microsoft.Office.Interop.Word
{
    public partial class Application
    {
        public event ApplicationEvents4_NewDocumentEventHandler NewDocument;

        public event ApplicationEvents4_DocumentOpenEventHandler DocumentOpen;

        public event ApplicationEvents4_WindowActivateEventHandler WindowActivate;

        internal void RaiseNewDocument(Document document) => NewDocument?.Invoke(document);

        internal void RaiseDocumentOpen(Document document) => DocumentOpen?.Invoke(document);

        internal void RaiseWindowActivate(Document document) => WindowActivate?.Invoke(document, document.ActiveWindow);
    }

    public partial class Document
    {
        /// <summary>Makes the document the active one and raises WindowActivate for its window.</summary>
        public void Activate()
        {
            Application.Activate(this);
            Application.RaiseWindowActivate(this);
        }
    }
}
