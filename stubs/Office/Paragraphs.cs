// Stand-in for Word (not Word itself): paragraphs, sections, characters, words and font of a range
// of the in-memory document.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>Base of Word's 1-based collections of the stand-in.</summary>
    public abstract partial class WordCollection<T> : IEnumerable
    {
        internal readonly List<T> Items;

        internal WordCollection(IEnumerable<T> items)
        {
            Items = items.ToList();
        }

        public int Count => Items.Count;

        public T this[int Index] => Index >= 1 && Index <= Items.Count
            ? Items[Index - 1]
            : throw Story.Error(Story.E_NoMember, "The requested member of the collection does not exist.");

        public T Last => this[Items.Count];

        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    public partial class Paragraphs : WordCollection<Paragraph>
    {
        internal Paragraphs(Range range) : base(Spans(range).Select(s => new Paragraph(new Range(range.Story, s.Key, s.Value))))
        {
        }

        private static IEnumerable<KeyValuePair<int, int>> Spans(Range range)
        {
            var story = range.Story;
            int start = story.ParagraphStart(range.StartValue);
            do
            {
                int end = story.ParagraphEnd(start);
                yield return new KeyValuePair<int, int>(start, end);
                start = end;
            }
            while (start < range.EndValue && start < story.Length);
        }
    }

    public partial class Paragraph : StyleOwner
    {
        internal Paragraph(Range range)
        {
            Range = range;
        }

        public Range Range { get; }

        public ParagraphFormat Format => new ParagraphFormat(this);

        public dynamic get_Style() => StyleValue();

        internal override Style StyleValue() => Range.Story.ParagraphStyleAt(Range.StartValue);

        internal override void ApplyStyleValue(object style) => Range.set_Style(Range.Document.Styles.Resolve(style));

        /// <summary>The paragraph after this one, or null after the last.</summary>
        public Paragraph Next(object Count = null)
        {
            int count = Count is int n ? n : 1;
            var story = Range.Story;
            int start = Range.StartValue;
            for (int i = 0; i < count; i++)
            {
                start = story.ParagraphEnd(start);
                if (start >= story.Length)
                    return null;
            }
            return new Paragraph(new Range(story, start, story.ParagraphEnd(start)));
        }
    }

    public partial class ParagraphFormat : StyleOwner
    {
        private readonly Paragraph m_paragraph;

        internal ParagraphFormat(Paragraph paragraph)
        {
            m_paragraph = paragraph;
        }

        public void set_Style(object prop) => ApplyStyleValue(prop);

        internal override Style StyleValue() => m_paragraph.StyleValue();

        internal override void ApplyStyleValue(object style)
        {
            var resolved = m_paragraph.Range.Document.Styles.Resolve(style);
            if (resolved.Type == WdStyleType.wdStyleTypeCharacter)
                throw Story.Error(Story.E_StyleLocked, "A character style cannot be the style of a paragraph format.");
            m_paragraph.Range.set_Style(resolved);
        }
    }

    /// <summary>The document is one section; its protection for forms is kept on the document.</summary>
    public partial class Sections : WordCollection<Section>
    {
        /// <summary>
        /// Always a single section covering the whole document, unlike Word, where each section
        /// break starts another Section, so Count here is 1 whatever the text holds.
        /// </summary>
        internal Sections(Document document) : base(new[] { new Section(document) })
        {
        }
    }

    public partial class Section
    {
        private readonly Document m_document;

        internal Section(Document document)
        {
            m_document = document;
        }

        public bool ProtectedForForms
        {
            get => m_document.SectionProtectedForForms;
            set => m_document.SectionProtectedForForms = value;
        }
    }

    public partial class Characters : WordCollection<Range>
    {
        internal Characters(IEnumerable<Range> items) : base(items)
        {
        }
    }

    public partial class Words : WordCollection<Range>
    {
        internal Words(IEnumerable<Range> items) : base(items)
        {
        }
    }

    public partial class Font
    {
        private readonly Range m_range;

        internal Font(Range range)
        {
            m_range = range;
        }

        /// <summary>-1 when all of the range is italic, 0 when none is, wdUndefined when mixed; any non-zero
        /// value set makes it italic.</summary>
        public int Italic
        {
            get
            {
                var story = m_range.Story;
                var values = Enumerable.Range(m_range.StartValue, m_range.EndValue - m_range.StartValue).Select(i => story.Formats[i].Italic).Distinct().ToList();
                if (values.Count == 0)
                    return story.FormatAt(m_range.StartValue).Italic ? -1 : 0;
                return values.Count > 1 ? 9999999 : values[0] ? -1 : 0;
            }
            // Any non-zero value sets every character of the range to italic here, wdToggle
            // included, whereas Word's wdToggle flips the range's italics.
            set
            {
                var story = m_range.Story;
                for (int i = m_range.StartValue; i < m_range.EndValue; i++)
                    story.Formats[i] = new CharFormat { CharStyle = story.Formats[i].CharStyle, ParaStyle = story.Formats[i].ParaStyle, Italic = value != 0 };
            }
        }
    }
}
