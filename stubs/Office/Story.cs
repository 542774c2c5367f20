// Stand-in for Word (not Word itself): one text story of the in-memory document, the body or a
// comment's text, with a character style, a paragraph style and italics per character, and the
// live ranges that move when text is inserted or deleted.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Word keeps far more formatting per character, such as font, size and bold; this stub keeps
    /// only a character style, a paragraph style and italics.
    /// </summary>
    internal struct CharFormat
    {
        public Style CharStyle;
        public Style ParaStyle;
        public bool Italic;
    }

    internal sealed partial class Story
    {
        internal const int E_NotAvailable = unchecked((int)0x800A11FD);
        internal const int E_NoMember = unchecked((int)0x800A1735);
        internal const int E_StyleLocked = -2146822439;

        internal readonly Document Document;
        internal readonly bool IsMain;
        internal readonly StringBuilder Text = new StringBuilder();
        internal readonly List<CharFormat> Formats = new List<CharFormat>();
        private readonly List<WeakReference<Range>> m_ranges = new List<WeakReference<Range>>();
        private int m_pruneAt = 64;

        internal Story(Document document, bool isMain)
        {
            Document = document;
            IsMain = isMain;
            if (isMain)
            {
                Text.Append('\r');
                Formats.Add(new CharFormat { ParaStyle = document.Styles.Normal });
            }
        }

        internal int Length => Text.Length;

        internal void Track(Range range)
        {
            if (m_ranges.Count >= m_pruneAt)
            {
                m_ranges.RemoveAll(w => !w.TryGetTarget(out _));
                m_pruneAt = Math.Max(64, m_ranges.Count * 2);
            }
            m_ranges.Add(new WeakReference<Range>(range));
        }

        internal string GetText(int start, int end) => Text.ToString(start, end - start);

        internal static COMException Error(int hr, string message) => new COMException(message, hr);

        /// <summary>Word refuses to change the body of a document protected for reading, comments or forms,
        /// and the text of locked content controls.</summary>
        internal void CheckEditable(int start, int end)
        {
            var protection = Document.ProtectionType;
            // Word still lets form fields be filled in a document protected for forms, and lets
            // ranges marked as editing exceptions change under any of these protections; this stub
            // refuses every change to the body under them.
            if (IsMain && protection != WdProtectionType.wdNoProtection && protection != WdProtectionType.wdAllowOnlyRevisions)
                throw Error(E_NotAvailable, "This method or property is not available because the document is protected.");
            foreach (var cc in Document.ContentControlList)
            {
                if (cc.LockContents && cc.RangeObject.Story == this && start >= cc.RangeObject.Start && end <= cc.RangeObject.End)
                    throw Error(E_NotAvailable, "The contents of this content control are locked.");
            }
        }

        /// <summary>Formatting that text inserted at the position takes: that of the character before it in
        /// the same paragraph, else of the character at it.</summary>
        internal CharFormat FormatAt(int position)
        {
            var format = new CharFormat { ParaStyle = ParagraphStyleAt(position) };
            int source = position > 0 && Text[position - 1] != '\r' ? position - 1 : position < Length && Text[position] != '\r' ? position : -1;
            if (source >= 0)
            {
                format.CharStyle = Formats[source].CharStyle;
                format.Italic = Formats[source].Italic;
            }
            return format;
        }

        internal int ParagraphEnd(int position)
        {
            for (int i = position; i < Length; i++)
                if (Text[i] == '\r')
                    return i + 1;
            return Length;
        }

        internal int ParagraphStart(int position)
        {
            for (int i = Math.Min(position, Length) - 1; i >= 0; i--)
                if (Text[i] == '\r')
                    return i + 1;
            return 0;
        }

        internal Style ParagraphStyleAt(int position)
        {
            int end = ParagraphEnd(position);
            return end > 0 && end <= Length && (end == Length || Text[end - 1] == '\r') && end - 1 < Formats.Count && end - 1 >= 0
                ? Formats[end - 1].ParaStyle ?? Document.Styles.Normal
                : Document.Styles.Normal;
        }

        internal void SetParagraphStyle(int start, int end, Style style)
        {
            for (int p = ParagraphStart(start); p < Length;)
            {
                int pEnd = ParagraphEnd(p);
                for (int i = p; i < pEnd; i++)
                    Formats[i] = new CharFormat { CharStyle = Formats[i].CharStyle, Italic = Formats[i].Italic, ParaStyle = style };
                if (pEnd >= end || pEnd == p)
                    break;
                p = pEnd;
            }
        }

        /// <summary>Replaces [start, end) with text; the changing range covers the new text afterwards and
        /// every other live range moves as Word's do.</summary>
        internal void Replace(int start, int end, string text, Range changing)
        {
            text = text ?? string.Empty;
            if (IsMain && end == Length && end > start)
                end--; // the final paragraph mark stays
            CheckEditable(start, end);
            var format = FormatAt(start);
            if (end > start)
            {
                Text.Remove(start, end - start);
                Formats.RemoveRange(start, end - start);
                ForEachRange(r => r.Moved(x => x <= start ? x : x >= end ? x - (end - start) : start), changing);
            }
            if (text.Length > 0)
            {
                Text.Insert(start, text);
                var formats = new CharFormat[text.Length];
                for (int i = 0; i < formats.Length; i++)
                    formats[i] = format;
                Formats.InsertRange(start, formats);
                int n = text.Length;
                ForEachRange(r =>
                {
                    bool collapsed = r.StartValue == r.EndValue;
                    int s = r.StartValue >= start ? r.StartValue + n : r.StartValue;
                    int e = r.EndValue > start || (collapsed && r.EndValue == start) ? r.EndValue + n : r.EndValue;
                    r.SetRaw(s, e);
                }, changing);
            }
            changing?.SetRaw(start, start + text.Length);
            Document.Saved = false;
        }

        private void ForEachRange(Action<Range> action, Range except)
        {
            foreach (var weak in m_ranges.ToArray())
                if (weak.TryGetTarget(out var range) && range != except)
                    action(range);
        }
    }
}
