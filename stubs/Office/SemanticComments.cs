// Stand-in for Word (not Word itself): what the semantic comments of eEdice2 use beyond the rest of
// the stand-in: the reviewers of a window's view (comment authors shown or hidden) and the
// WordprocessingML of a range (Range.WordOpenXML, its paragraphs and runs with their styles).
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
    public partial class Reviewers
    {
        private readonly List<Reviewer> m_items;

        internal Reviewers(Window window)
        {
            // Only comment authors are listed, each once, whereas Word's Reviewers also names the
            // authors of tracked revisions.
            m_items = window.Document.CommentList.Select(c => c.Author).Distinct().Select(a => new Reviewer(window, a)).ToList();
        }

        public Reviewer this[object Index] => (Index is int i ? (i >= 1 && i <= m_items.Count ? m_items[i - 1] : null)
                : m_items.FirstOrDefault(r => r.Name == Index as string))
            ?? throw Story.Error(Story.E_NoMember, "The requested member of the collection does not exist.");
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
                // The package holds only the main document part, without the relationships, styles
                // and other parts that Word's WordOpenXML also carries, so the style ids in pStyle
                // and rStyle name styles that the package does not define.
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
}
