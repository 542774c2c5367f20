// Stand-in for Word (not Word itself): what the semantic comments of eEdice2 use beyond the rest of
// the stand-in: the reviewers of a window's view (comment authors shown or hidden), the
// WordprocessingML of a range (Range.WordOpenXML, its paragraphs and runs with their styles), and the
// pages, page lookups and fields of the folio search. The stand-in lays out no pages: a page ends at
// a manual page break (character 12), and its documents hold no fields.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Word
{
    public partial class Window
    {
        /// <summary>Authors whose comments the window does not show.</summary>
        internal readonly HashSet<string> HiddenReviewers = new HashSet<string>();
    }

    public partial class View
    {
        public Reviewers Reviewers => new Reviewers(m_window);
    }

    /// <summary>The authors of the document's comments, as the view lists them.</summary>
    public partial class Reviewers : IEnumerable
    {
        private readonly Window m_window;
        private readonly List<Reviewer> m_items;

        internal Reviewers(Window window)
        {
            m_window = window;
            m_items = window.Document.CommentList.Select(c => c.Author).Distinct().Select(a => new Reviewer(window, a)).ToList();
        }

        public int Count => m_items.Count;

        public Reviewer this[object Index] => (Index is int i ? (i >= 1 && i <= m_items.Count ? m_items[i - 1] : null)
                : m_items.FirstOrDefault(r => r.Name == Index as string))
            ?? throw Story.Error(Story.E_NoMember, "The requested member of the collection does not exist.");

        public IEnumerator GetEnumerator() => m_items.GetEnumerator();
    }

    public partial class Reviewer
    {
        private readonly Window m_window;

        internal Reviewer(Window window, string name)
        {
            m_window = window;
            Name = name;
        }

        internal string Name { get; }

        public bool Visible
        {
            get => !m_window.HiddenReviewers.Contains(Name);
            set
            {
                if (value)
                    m_window.HiddenReviewers.Remove(Name);
                else
                    m_window.HiddenReviewers.Add(Name);
            }
        }
    }

    public partial class Range
    {
        private static readonly XNamespace Pkg = "http://schemas.microsoft.com/office/2006/xmlPackage";
        private static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        /// <summary>The range as a flat package: its paragraphs with their paragraph styles, and runs of
        /// equal character style and italics.</summary>
        public string WordOpenXML
        {
            get
            {
                var body = new XElement(W + "body");
                int start = StartValue;
                while (start < EndValue || body.IsEmpty)
                {
                    int end = System.Math.Min(Story.ParagraphEnd(start), EndValue);
                    body.Add(ParagraphXml(start, end));
                    if (end == start)
                        break;
                    start = end;
                }

                var document = new XElement(W + "document", new XAttribute(XNamespace.Xmlns + "w", W), body);
                var package = new XElement(Pkg + "package", new XAttribute(XNamespace.Xmlns + "pkg", Pkg),
                    new XElement(Pkg + "part", new XAttribute(Pkg + "name", "/word/document.xml"),
                        new XAttribute(Pkg + "contentType", "application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml"),
                        new XElement(Pkg + "xmlData", document)));
                return new XDocument(new XDeclaration("1.0", "utf-8", "yes"), package).ToString();
            }
        }

        private XElement ParagraphXml(int start, int end)
        {
            var paragraph = new XElement(W + "p");
            Style paragraphStyle = Story.ParagraphStyleAt(start);
            if (paragraphStyle != Document.Styles.Normal)
                paragraph.Add(new XElement(W + "pPr", new XElement(W + "pStyle", new XAttribute(W + "val", StyleId(paragraphStyle)))));

            int runStart = start;
            for (int i = start; i <= end; i++)
            {
                bool runEnds = i == end || Story.Text[i] == '\r' || Story.Formats[i].CharStyle != Story.Formats[runStart].CharStyle
                    || Story.Formats[i].Italic != Story.Formats[runStart].Italic;
                if (!runEnds)
                    continue;
                if (i > runStart)
                    paragraph.Add(RunXml(runStart, i));
                runStart = i + (i < end && Story.Text[i] == '\r' ? 1 : 0);
            }

            return paragraph;
        }

        private XElement RunXml(int start, int end)
        {
            var run = new XElement(W + "r");
            var properties = new XElement(W + "rPr");
            if (Story.Formats[start].CharStyle is Style style)
                properties.Add(new XElement(W + "rStyle", new XAttribute(W + "val", StyleId(style))));
            if (Story.Formats[start].Italic)
                properties.Add(new XElement(W + "i"));
            if (properties.HasElements)
                run.Add(properties);
            run.Add(new XElement(W + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), Story.GetText(start, end)));
            return run;
        }

        /// <summary>Word's style id: the style name without spaces and other characters outside
        /// ASCII letters and digits.</summary>
        private static string StyleId(Style style)
        {
            var id = new StringBuilder();
            foreach (char c in style.NameLocal)
                if (c < 128 && char.IsLetterOrDigit(c))
                    id.Append(c);
            return id.ToString();
        }
    }

    public partial class Document
    {
        /// <summary>The start of a page (only wdGoToPage): Count is the page number (wdGoToFirst) or the
        /// number of pages after the selection's (wdGoToNext); beyond the last page, the last page.</summary>
        public Range GoTo(object What = null, object Which = null, object Count = null, object Name = null)
        {
            if (!(What is WdGoToItem item) || item != WdGoToItem.wdGoToPage)
                throw Story.Error(Story.E_NotAvailable, "This method or property is not available.");
            int count = Count is int c ? c : 1;
            int page = Which is WdGoToDirection direction && direction == WdGoToDirection.wdGoToNext
                ? PageAt(SelectionObject.Story == Body ? SelectionObject.StartValue : 0) + count
                : count;
            int start = PageStart(System.Math.Max(1, System.Math.Min(page, PageAt(Body.Length))));
            return new Range(Body, start, start);
        }

        /// <summary>1 + the page breaks before the position.</summary>
        internal int PageAt(int position)
        {
            int page = 1;
            for (int i = 0; i < position && i < Body.Length; i++)
                if (Body.Text[i] == '\f')
                    page++;
            return page;
        }

        private int PageStart(int page)
        {
            for (int i = 0; i < Body.Length && page > 1; i++)
                if (Body.Text[i] == '\f' && --page == 1)
                    return i + 1;
            return 0;
        }
    }

    public partial class Range
    {
        public RangeInformation Information => new RangeInformation(this);

        public Fields Fields => new Fields(Enumerable.Empty<Field>());
    }

    /// <summary>Range.Information[...]: the page of the range's end (for a comment's text, of its
    /// reference), and the document's number of pages.</summary>
    public partial class RangeInformation
    {
        private readonly Range m_range;

        internal RangeInformation(Range range)
        {
            m_range = range;
        }

        public object this[WdInformation Type]
        {
            get
            {
                Document document = m_range.Document;
                switch (Type)
                {
                    case WdInformation.wdActiveEndPageNumber:
                        WordComment comment = document.CommentList.FirstOrDefault(c => c.Text == m_range.Story);
                        return document.PageAt(comment?.ScopeRange.EndValue ?? m_range.EndValue);
                    case WdInformation.wdNumberOfPagesInDocument:
                        return document.PageAt(document.Body.Length);
                    default:
                        throw Story.Error(Story.E_NotAvailable, "This method or property is not available.");
                }
            }
        }
    }

    public partial class Fields : WordCollection<Field>
    {
        internal Fields(IEnumerable<Field> items) : base(items)
        {
        }
    }

    /// <summary>A field's result; the stand-in's documents hold none, so nothing makes one.</summary>
    public partial class Field
    {
        private Field(Range result)
        {
            Result = result;
        }

        public Range Result { get; }

        public void Select() => Result.Select();

        public bool Update() => true;
    }
}
