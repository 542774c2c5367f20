// Stand-in for Word (not Word itself): the Word Application with its documents, the selection, the
// document window and view, and undo records. A host creates it with `new Application()` and opens
// documents with `Documents.Open()`.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    public delegate void ApplicationEvents4_WindowSelectionChangeEventHandler(Selection Sel);

    public partial class Application
    {
        internal readonly List<Document> DocumentList = new List<Document>();

        public Application()
        {
            Documents = new Documents(this);
            UndoRecord = new UndoRecord();
        }

        public event ApplicationEvents4_WindowSelectionChangeEventHandler WindowSelectionChange;

        private bool m_raisingSelectionChange;

        /// <summary>Word queues the event rather than entering a handler again: a change made by a handler
        /// raises no second event.</summary>
        internal void RaiseWindowSelectionChange(Selection selection)
        {
            if (m_raisingSelectionChange)
                return;
            m_raisingSelectionChange = true;
            try
            {
                WindowSelectionChange?.Invoke(selection);
            }
            finally
            {
                m_raisingSelectionChange = false;
            }
        }

        public Documents Documents { get; }

        /// <summary>The most recently added or activated document; Word throws when none is open.</summary>
        public Document ActiveDocument => DocumentList.LastOrDefault()
            ?? throw Story.Error(unchecked((int)0x800A1098), "This command is not available because no document is open.");

        public Selection Selection => DocumentList.LastOrDefault()?.SelectionObject;

        public Window ActiveWindow => ActiveDocument.ActiveWindow;

        public bool ScreenUpdating { set { } }

        public UndoRecord UndoRecord { get; }

        internal void Activate(Document document)
        {
            DocumentList.Remove(document);
            DocumentList.Add(document);
        }
    }

    public partial class Documents : IEnumerable
    {
        private readonly Application m_application;
        private int m_newCount;

        internal Documents(Application application)
        {
            m_application = application;
        }

        public int Count => m_application.DocumentList.Count;

        /// <summary>A new empty document based on the named template; it becomes the active one.</summary>
        public Document Add(object Template = null, object NewTemplate = null, object DocumentType = null, object Visible = null)
        {
            var document = new Document(m_application, $"Dokument{++m_newCount}", Template as string);
            m_application.DocumentList.Add(document);
            m_application.RaiseNewDocument(document);
            return document;
        }

        /// <summary>Opens a .docx or .dotx file, or a plain text file whose lines are the paragraphs.</summary>
        public Document Open(object FileName, object ConfirmConversions = null, object ReadOnly = null, object AddToRecentFiles = null,
            object PasswordDocument = null, object PasswordTemplate = null, object Revert = null, object WritePasswordDocument = null,
            object WritePasswordTemplate = null, object Format = null, object Encoding = null, object Visible = null)
        {
            string path = Path.GetFullPath((string)FileName);
            var open = m_application.DocumentList.FirstOrDefault(d => d.FullName == path);
            if (open != null)
            {
                m_application.Activate(open);
                return open;
            }
            if (!File.Exists(path))
                throw Story.Error(unchecked((int)0x800A1066), $"Sorry, we couldn't find your file. {path}");
            var document = new Document(m_application, path, null);
            if (File.ReadAllBytes(path).Take(2).SequenceEqual(new[] { (byte)'P', (byte)'K' }))
                ReadPackage(document, path);
            else
                document.Content.Text = File.ReadAllText(path).Replace("\r\n", "\r").Replace('\n', '\r').TrimEnd('\r');
            document.Saved = true;
            m_application.DocumentList.Add(document);
            m_application.RaiseDocumentOpen(document);
            return document;
        }

        public IEnumerator GetEnumerator() => m_application.DocumentList.ToList().GetEnumerator();
    }

    public partial class Selection : Range
    {
        internal Selection(Story story) : base(story, 0, 0)
        {
        }

        public Range Range => new Range(Story, StartValue, EndValue);

        public WdSelectionType Type => IsCollapsed ? WdSelectionType.wdSelectionIP : WdSelectionType.wdSelectionNormal;

        /// <summary>Typing replaces the selection and leaves the caret after the text.</summary>
        public void TypeText(string Text)
        {
            this.Text = Text;
            Collapse(WdCollapseDirection.wdCollapseEnd);
        }

        internal void Become(Range range)
        {
            if (Story != range.Story)
                range.Story.Track(this);
            Story = range.Story;
            SetRaw(range.StartValue, range.EndValue);
            Changed();
        }

        internal override void Changed() => Story.Document.Application.RaiseWindowSelectionChange(this);
    }

    public partial class Window
    {
        internal Window(Document document)
        {
            Document = document;
            View = new View(this, null);
        }

        public Document Document { get; }

        public View View { get; }

        internal View SpecialView { get; set; }

        /// <summary>The document pane, and below it the special pane that View.SplitSpecial opened.</summary>
        public Panes Panes => new Panes(SpecialView == null ? new[] { new Pane(View) } : new[] { new Pane(View), new Pane(SpecialView) });

        public Pane ActivePane => new Pane(View);

        public int VerticalPercentScrolled { get; set; }
    }

    public partial class Panes : WordCollection<Pane>
    {
        internal Panes(IEnumerable<Pane> items) : base(items)
        {
        }
    }

    public partial class Pane
    {
        internal Pane(View view)
        {
            View = view;
        }

        public View View { get; }
    }

    public partial class View
    {
        private readonly Window m_window;
        private readonly WdSpecialPane? m_pane;

        internal View(Window window, WdSpecialPane? pane)
        {
            m_window = window;
            m_pane = pane;
        }

        public WdViewType Type { set { } }
        public bool ShowAll { get; set; }
        public bool ShowParagraphs { get; set; }
        public bool ShowSpaces { get; set; }
        public bool ShowTabs { get; set; }
        public bool ShowFieldCodes { get; set; }
        public bool ShowComments { get; set; } = true;
        public bool ShowRevisionsAndComments { get; set; } = true;

        /// <summary>Opens the special pane below the document (none closes it); the comments pane needs a
        /// comment to show.</summary>
        public WdSpecialPane SplitSpecial
        {
            get => m_pane ?? m_window.SpecialView?.SplitSpecial ?? WdSpecialPane.wdPaneNone;
            set
            {
                if (value == WdSpecialPane.wdPaneComments && m_window.Document.CommentList.Count == 0)
                    throw Story.Error(Story.E_NotAvailable, "This command is not available because the document has no comments.");
                m_window.SpecialView = value == WdSpecialPane.wdPaneNone ? null : new View(m_window, value);
            }
        }
    }

    /// <summary>Custom undo records: Word makes the edits between Start and End one undo step; the
    /// stand-in keeps no undo history, so there is nothing to group.</summary>
    public partial class UndoRecord
    {
        public void StartCustomRecord(string Name = "")
        {
        }

        public void EndCustomRecord()
        {
        }
    }
}
