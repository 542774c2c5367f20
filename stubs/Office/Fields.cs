// Stand-in for Word (not Word itself): what eEdice2 calls beyond the core of the stand-in: fields
// (PAGE and NUMPAGES computed), pages (a page ends at each page break "\f"), GoTo, Information,
// moving a range end over equal formatting, built-in commands run by name, key codes, command bars,
// the author property, opening .docx files, and the ribbon objects Word hands to an add-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
    public partial class Document
    {
        internal readonly List<Field> FieldList = new List<Field>();

        /// <summary>Pages are counted from the page breaks of the body.</summary>
        internal int PageAt(int position) => 1 + Body.GetText(0, Math.Min(position, Body.Length)).Count(c => c == '\f');

        internal int PageCount => PageAt(Body.Length);

        internal int PageStart(int page)
        {
            page = Math.Max(1, Math.Min(page, PageCount));
            int position = 0;
            for (int p = 1; p < page; p++)
                position = Body.Text.ToString().IndexOf('\f', position) + 1;
            return position;
        }

        /// <summary>Goes to a page: the first (absolute) with the count as its number, or counted from the
        /// selection's page.</summary>
        public Range GoTo(object What = null, object Which = null, object Count = null, object Name = null)
        {
            if (!(What is WdGoToItem item) || item != WdGoToItem.wdGoToPage)
                throw Story.Error(Story.E_NotAvailable, "The stand-in goes to pages only.");
            int count = Count is int n ? n : 1;
            int page = Which is WdGoToDirection direction && direction == WdGoToDirection.wdGoToNext
                ? PageAt(SelectionObject.Story.IsMain ? SelectionObject.EndValue : 0) + count
                : count;
            int start = PageStart(page);
            return new Range(Body, start, start);
        }

        public CommandBars CommandBars => Application.CommandBars;
    }

    public partial class Range
    {
        public Fields Fields => new Fields(this);

        /// <summary>Information about the range's place: its page and the document's pages.</summary>
        public InformationIndexer Information => new InformationIndexer(this);

        /// <summary>Moves the end over the run of equal character formatting that follows it
        /// (wdCharacterFormatting); returns how far it moved.</summary>
        public int MoveEnd(WdUnits Unit)
        {
            int end = EndValue;
            int i = end;
            if (i < Story.Length)
            {
                var format = Story.Formats[i];
                while (i < Story.Length && Story.Formats[i].CharStyle == format.CharStyle && Story.Formats[i].Italic == format.Italic)
                    i++;
            }
            SetRaw(StartValue, i);
            Changed();
            return EndValue - end;
        }
    }

    public partial class InformationIndexer
    {
        private readonly Range m_range;

        internal InformationIndexer(Range range)
        {
            m_range = range;
        }

        public object this[WdInformation Type]
        {
            get
            {
                var document = m_range.Document;
                switch (Type)
                {
                    case WdInformation.wdActiveEndPageNumber:
                        return document.PageAt(m_range.Story.IsMain ? m_range.EndValue : document.StoryAnchor(m_range.Story));
                    case WdInformation.wdNumberOfPagesInDocument:
                        return document.PageCount;
                    default:
                        throw Story.Error(Story.E_NotAvailable, "The stand-in gives no such information.");
                }
            }
        }
    }

    public partial class Document
    {
        /// <summary>Where a comment's or footnote's text stands in the body: at its reference.</summary>
        internal int StoryAnchor(Story story) =>
            CommentList.FirstOrDefault(c => c.Text == story)?.ScopeRange.EndValue
            ?? FootnoteList.FirstOrDefault(f => f.Range.Story == story)?.Reference.StartValue
            ?? 0;
    }

    public partial class Fields : WordCollection<Field>
    {
        internal Fields(Range range) : base(range.Document.FieldList.Where(f => f.Result.Story == range.Story
            && f.Result.StartValue >= range.StartValue && f.Result.EndValue <= range.EndValue).OrderBy(f => f.Result.StartValue))
        {
        }
    }

    public partial class Field
    {
        internal Field(string code, Range result)
        {
            Code = code.Trim();
            Result = result;
        }

        internal string Code { get; }

        public Range Result { get; }

        /// <summary>PAGE gives the page the field stands on, NUMPAGES the document's pages; other fields
        /// keep their result.</summary>
        public bool Update()
        {
            var document = Result.Document;
            string name = Code.Split(' ')[0].ToUpperInvariant();
            int anchor = Result.Story.IsMain ? Result.StartValue : document.StoryAnchor(Result.Story);
            string value = name == "PAGE" ? document.PageAt(anchor).ToString()
                : name == "NUMPAGES" ? document.PageCount.ToString()
                : null;
            if (value == null)
                return false;
            Result.Text = value;
            return true;
        }

        public void Select() => Result.Select();
    }

    public partial class Application
    {
        internal CommandBars CommandBars { get; } = new CommandBars();

        internal string UserName { get; } = Environment.UserName;

        /// <summary>Runs a built-in Word command by name: ResetChar takes the character formatting off
        /// the selection. Other macros are not in this Word.</summary>
        public object Run(string MacroName)
        {
            var selection = Selection ?? throw Story.Error(Story.E_NotAvailable, "No document is open.");
            switch (MacroName)
            {
                case "ResetChar":
                    selection.set_Style(WdBuiltinStyle.wdStyleDefaultParagraphFont);
                    selection.Font.Italic = 0;
                    return null;
                default:
                    throw Story.Error(unchecked((int)0x800A9C68), $"Unable to run the specified macro '{MacroName}'.");
            }
        }

        /// <summary>A key combination's code: the codes of its keys added.</summary>
        public int BuildKeyCode(WdKey Arg1, ref object Arg2, ref object Arg3, ref object Arg4) =>
            new[] { (object)Arg1, Arg2, Arg3, Arg4 }.OfType<WdKey>().Sum(k => (int)k);
    }

    public partial class Documents
    {
        /// <summary>Reads a .docx or .dotx: the text of its body's paragraphs with their paragraph and
        /// character styles.</summary>
        internal static void ReadPackage(Document document, string path)
        {
            using (var package = WordprocessingDocument.Open(path, false))
            {
                document.Styles.CopyFrom(path);
                var names = package.MainDocumentPart.StyleDefinitionsPart?.Styles?.Elements<W.Style>()
                    .Where(s => s.StyleId?.Value != null && s.StyleName?.Val?.Value != null && s.Default?.Value != true)
                    .ToDictionary(s => s.StyleId.Value, s => s.StyleName.Val.Value) ?? new Dictionary<string, string>();
                Style Find(string id) => id != null && names.TryGetValue(id, out var name) ? document.Styles[name] : null;

                var body = document.Body;
                var paragraphs = package.MainDocumentPart.Document.Body.Elements<W.Paragraph>().ToList();
                foreach (var paragraph in paragraphs)
                {
                    int start = body.Length - 1;
                    foreach (var run in paragraph.Elements<W.Run>())
                    {
                        string text = string.Concat(run.ChildElements.Select(e => e is W.Text t ? t.Text : e is W.TabChar ? "\t" : e is W.Break ? "\v" : string.Empty));
                        int at = body.Length - 1;
                        body.Replace(at, at, text, null);
                        var style = Find(run.RunProperties?.RunStyle?.Val?.Value);
                        bool italic = run.RunProperties?.Italic != null;
                        for (int i = at; i < at + text.Length; i++)
                            body.Formats[i] = new CharFormat { CharStyle = style, ParaStyle = body.Formats[i].ParaStyle, Italic = italic };
                    }
                    body.SetParagraphStyle(start, start, Find(paragraph.ParagraphProperties?.ParagraphStyleId?.Val?.Value) ?? document.Styles.Normal);
                    if (paragraph != paragraphs.Last())
                        body.Replace(body.Length - 1, body.Length - 1, "\r", null);
                }
            }
        }
    }
}

namespace Microsoft.Office.Core
{
    public partial class CommandBars
    {
        private readonly Dictionary<string, CommandBar> m_bars = new Dictionary<string, CommandBar>();

        public CommandBar this[object Index] => m_bars.TryGetValue(Index as string ?? string.Empty, out var bar) ? bar : m_bars[Index as string ?? string.Empty] = new CommandBar();
    }

    /// <summary>A command bar or task pane; accFocus is the part of it that has the keyboard focus, null
    /// while it has none.</summary>
    public partial class CommandBar
    {
        public object accFocus { get; }
    }

    /// <summary>The ribbon Word hands to an add-in's Ribbon_Load. Word redraws its ribbon when asked;
    /// this Word draws none, so there is nothing to refresh or show.</summary>
    public partial class RibbonUI : IRibbonUI
    {
        public void Invalidate()
        {
        }

        public void InvalidateControl(string ControlID)
        {
        }

        public void ActivateTab(string ControlID)
        {
        }
    }

    /// <summary>The control of the ribbon XML that a callback is called for.</summary>
    public partial class RibbonControl : IRibbonControl
    {
        public RibbonControl(string id, string tag = null)
        {
            Id = id;
            Tag = tag;
        }

        public string Id { get; }
        public string Tag { get; }
    }
}
