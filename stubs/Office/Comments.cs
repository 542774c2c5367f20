// Stand-in for Word (not Word itself): comments anchored to ranges of the in-memory document, each
// with its own text story, and content controls and hyperlinks over ranges. Comments.Add and
// Comment.Edit, which the first commit's declarations lack, are extension methods here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    internal sealed partial class WordComment : Comment
    {
        private readonly Document m_document;

        internal WordComment(Document document, Range scope)
        {
            m_document = document;
            ScopeRange = scope;
            Text = new Story(document, false);
        }

        internal Range ScopeRange { get; }
        internal Story Text { get; }

        public Range Range => new Range(Text, 0, Text.Length);
        public Range Reference => new Range(ScopeRange.Story, ScopeRange.EndValue, ScopeRange.EndValue);
        public Range Scope => ScopeRange.Duplicate;
        public string Author { get; set; } = string.Empty;
        public string Initial { get; set; } = string.Empty;

        public void Delete()
        {
            if (m_document.ProtectionType == WdProtectionType.wdAllowOnlyReading || m_document.ProtectionType == WdProtectionType.wdAllowOnlyFormFields)
                throw Story.Error(Story.E_NotAvailable, "This method or property is not available because the document is protected.");
            m_document.CommentList.Remove(this);
            m_document.ContentControlList.RemoveAll(c => c.RangeObject.Story == Text);
        }
    }

    /// <summary>A live view: comments added or deleted later are seen.</summary>
    internal sealed partial class WordComments : Comments
    {
        private readonly Func<IEnumerable<WordComment>> m_items;

        internal WordComments(Func<IEnumerable<WordComment>> items)
        {
            m_items = items;
        }

        private List<WordComment> Items => m_items().OrderBy(c => c.ScopeRange.StartValue).ToList();

        public int Count => Items.Count;

        public Comment this[int Index] => Index >= 1 && Index <= Count
            ? Items[Index - 1]
            : throw Story.Error(Story.E_NoMember, "The requested member of the collection does not exist.");

        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    public static partial class WordStandInExtensions
    {
        /// <summary>Adds a comment over the range; a document protected for anything but comments or
        /// revisions refuses it.</summary>
        public static Comment Add(this Comments comments, Range Range, object Text = null)
        {
            var document = Range.Document;
            var protection = document.ProtectionType;
            if (protection == WdProtectionType.wdAllowOnlyReading || protection == WdProtectionType.wdAllowOnlyFormFields || !Range.Story.IsMain)
                throw Story.Error(Story.E_NotAvailable, "This method or property is not available because the document is protected.");
            // Word fills a new comment's Author and Initial from the user's name and initials;
            // this stub leaves both empty until a caller sets them.
            var comment = new WordComment(document, Range.Duplicate);
            if (Text is string text)
                comment.Text.Replace(0, 0, text, null);
            document.CommentList.Add(comment);
            document.Saved = false;
            return comment;
        }

        /// <summary>Opens the comment for editing: the caret goes to the end of its text.</summary>
        public static void Edit(this Comment comment)
        {
            var range = comment.Range;
            range.Collapse(WdCollapseDirection.wdCollapseEnd);
            range.Select();
        }
    }

    public partial class Range
    {
        public Comments Comments => new WordComments(() => Document.CommentList.Where(c => c.ScopeRange.Story == Story
            && (IsCollapsed ? c.ScopeRange.StartValue <= StartValue && StartValue <= c.ScopeRange.EndValue
                : c.ScopeRange.StartValue < EndValue && StartValue < c.ScopeRange.EndValue)));

        public ContentControls ContentControls => new ContentControls(Document, Story, StartValue, EndValue);

        public Hyperlinks Hyperlinks => new Hyperlinks(this);
    }

    public partial class ContentControls : IEnumerable
    {
        private readonly Document m_document;
        private readonly List<ContentControl> m_items;

        internal ContentControls(Document document, Story story, int start = 0, int end = int.MaxValue)
        {
            m_document = document;
            m_items = document.ContentControlList.Where(c => c.RangeObject.Story == story && c.RangeObject.StartValue >= start && c.RangeObject.EndValue <= end)
                .OrderBy(c => c.RangeObject.StartValue).ToList();
        }

        /// <summary>A content control around the range (in the body or in a comment's text).</summary>
        public ContentControl Add(WdContentControlType Type = WdContentControlType.wdContentControlRichText, object Range = null)
        {
            var range = Range as Range ?? m_document.SelectionObject.Range;
            range.Story.CheckEditable(range.StartValue, range.EndValue);
            // The Type argument is ignored, so the control records no type; Word creates a control
            // of the requested type, such as plain text for wdContentControlText.
            var control = new ContentControl(range.Duplicate);
            m_document.ContentControlList.Add(control);
            return control;
        }

        public IEnumerator GetEnumerator() => m_items.GetEnumerator();
    }

    public partial class ContentControl
    {
        internal ContentControl(Range range)
        {
            RangeObject = range;
        }

        internal Range RangeObject { get; }

        /// <summary>The content control's own live range: text set through it stays inside the control.</summary>
        public Range Range => RangeObject;

        public string Tag { get; set; } = string.Empty;
        public bool LockContentControl { get; set; }
        public bool LockContents { get; set; }
    }

    public partial class Hyperlinks : IEnumerable
    {
        private readonly Range m_range;

        internal Hyperlinks(Range range)
        {
            m_range = range;
        }

        private IEnumerable<Hyperlink> Items => m_range.Document.HyperlinkList.Where(h => h.Range.Story == m_range.Story
            && h.Range.StartValue < m_range.EndValue && m_range.StartValue < h.Range.EndValue);

        public Hyperlink Add(object Anchor, ref object Address, ref object SubAddress, ref object ScreenTip, ref object TextToDisplay, ref object Target)
        {
            var anchor = (Anchor as Range ?? m_range).Duplicate;
            if (TextToDisplay is string text)
                anchor.Text = text;
            // SubAddress, ScreenTip and Target are ignored and the link keeps only its address;
            // Word stores all three on the hyperlink.
            var hyperlink = new Hyperlink(anchor, Address as string ?? Address?.ToString() ?? string.Empty);
            m_range.Document.HyperlinkList.Add(hyperlink);
            return hyperlink;
        }

        public IEnumerator GetEnumerator() => Items.ToList().GetEnumerator();
    }

    public partial class Hyperlink
    {
        internal Hyperlink(Range range, string address)
        {
            Range = range;
            Address = address;
        }

        public Range Range { get; }
        public string Address { get; }
    }
}
