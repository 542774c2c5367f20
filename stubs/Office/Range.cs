// Stand-in for Word (not Word itself): Range, a live span of a story of the in-memory document.
// Inserting and deleting text elsewhere moves it; Collapse, SetRange, Start and End change it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>Gives a type both the property form (.Style = x) and the accessor form
    /// (get_Style()/set_Style(x)) of Word's Style, as the code uses both.</summary>
    public abstract partial class StyleOwner
    {
        public object Style
        {
            get => StyleValue();
            set => ApplyStyleValue(value);
        }

        internal abstract Style StyleValue();
        internal abstract void ApplyStyleValue(object style);
    }

    public partial class Range : StyleOwner
    {
        internal Story Story;
        internal int StartValue;
        internal int EndValue;

        internal Range(Story story, int start, int end)
        {
            Story = story;
            SetRaw(start, end);
            story.Track(this);
        }

        internal void SetRaw(int start, int end)
        {
            StartValue = Math.Max(0, Math.Min(start, Story.Length));
            EndValue = Math.Max(StartValue, Math.Min(end, Story.Length));
        }

        internal void Moved(Func<int, int> map) => SetRaw(map(StartValue), map(EndValue));

        /// <summary>Called after the span of a selection changed.</summary>
        internal virtual void Changed()
        {
        }

        public Document Document => Story.Document;
        internal Application Application => Story.Document.Application;

        public int Start
        {
            get => StartValue;
            set
            {
                int start = Math.Max(0, Math.Min(value, Story.Length));
                SetRaw(start, Math.Max(start, EndValue));
                Changed();
            }
        }

        public int End
        {
            get => EndValue;
            set
            {
                int end = Math.Max(0, Math.Min(value, Story.Length));
                SetRaw(Math.Min(StartValue, end), end);
                Changed();
            }
        }

        /// <summary>Null for an empty range, as in Word; setting null clears the range.</summary>
        public string Text
        {
            get => StartValue == EndValue ? null : Story.GetText(StartValue, EndValue);
            set
            {
                Story.Replace(StartValue, EndValue, value, this);
                Changed();
            }
        }

        public Range Duplicate => new Range(Story, StartValue, EndValue);

        public void SetRange(int Start, int End)
        {
            SetRaw(Math.Min(Start, End), Math.Max(Start, End));
            Changed();
        }

        public void Select() => Document.SelectionObject.Become(this);

        public void Collapse(WdCollapseDirection Direction = WdCollapseDirection.wdCollapseStart)
        {
            int at = Direction == WdCollapseDirection.wdCollapseEnd ? EndValue : StartValue;
            SetRaw(at, at);
            Changed();
        }

        public void Collapse(ref object Direction) =>
            Collapse(Direction is WdCollapseDirection d ? d : Direction is int i ? (WdCollapseDirection)i : WdCollapseDirection.wdCollapseStart);

        public void InsertAfter(string Text)
        {
            int start = StartValue, end = EndValue;
            Story.Replace(end, end, Text, new Range(Story, end, end));
            SetRaw(start, end + (Text ?? string.Empty).Length);
            Changed();
        }

        public void InsertParagraphAfter() => InsertAfter("\r");

        /// <summary>Word evaluates the text of the range as an arithmetic expression; text that is not one
        /// gives 0.</summary>
        public float Calculate()
        {
            try
            {
                // DataTable.Compute parses its own expression syntax, not Word's, so some
                // expressions Word accepts, such as powers with ^, give 0 here.
                var value = new System.Data.DataTable().Compute(Text.Trim(), null);
                return Convert.ToSingle(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        #region styles

        internal bool IsCollapsed => StartValue == EndValue;

        public object CharacterStyle
        {
            get
            {
                int from = StartValue, to = EndValue;
                if (from == to)
                    return Story.FormatAt(from).CharStyle ?? Document.Styles.DefaultParagraphFont;
                var first = Story.Formats[from].CharStyle;
                for (int i = from + 1; i < to; i++)
                    if (Story.Formats[i].CharStyle != first)
                        return null;
                return first ?? Document.Styles.DefaultParagraphFont;
            }
        }

        public object ParagraphStyle
        {
            get
            {
                var styles = Paragraphs.Cast<Paragraph>().Select(p => p.StyleValue()).Distinct().ToList();
                return styles.Count == 1 ? styles[0] : null;
            }
        }

        public dynamic get_Style() => StyleValue();

        public void set_Style(object prop) => ApplyStyleValue(prop);

        internal override Style StyleValue() =>
            CharacterStyle is Style s && s != Document.Styles.DefaultParagraphFont ? s : ParagraphStyle as Style;

        internal override void ApplyStyleValue(object value)
        {
            var style = Document.Styles.Resolve(value);
            if (Story.IsMain && Document.ProtectionType != WdProtectionType.wdNoProtection && Document.ProtectionType != WdProtectionType.wdAllowOnlyRevisions)
                throw Story.Error(Story.E_StyleLocked, "This style cannot be used in this form of the document.");
            if (style.Type == WdStyleType.wdStyleTypeCharacter)
            {
                int from = StartValue, to = EndValue;
                if (from == to)
                    WordAround(from, out from, out to);
                var stored = style == Document.Styles.DefaultParagraphFont ? null : style;
                for (int i = from; i < to; i++)
                    Story.Formats[i] = new CharFormat { CharStyle = stored, ParaStyle = Story.Formats[i].ParaStyle, Italic = Story.Formats[i].Italic };
            }
            else
            {
                Story.SetParagraphStyle(StartValue, EndValue, style);
            }
            Document.Saved = false;
        }

        /// <summary>A collapsed range inside a word stands for the whole word, as in Word; elsewhere for
        /// nothing.</summary>
        private void WordAround(int at, out int from, out int to)
        {
            from = to = at;
            if (at == 0 || at >= Story.Length || !char.IsLetterOrDigit(Story.Text[at - 1]) || !char.IsLetterOrDigit(Story.Text[at]))
                return;
            while (from > 0 && char.IsLetterOrDigit(Story.Text[from - 1]))
                from--;
            while (to < Story.Length && char.IsLetterOrDigit(Story.Text[to]))
                to++;
        }

        #endregion

        #region collections

        public Paragraphs Paragraphs => new Paragraphs(this);

        public Sections Sections => new Sections(Document);

        public Characters Characters => new Characters(Enumerable.Range(StartValue, EndValue - StartValue).Select(i => new Range(Story, i, i + 1)));

        public Words Words => new Words(WordSpans().Select(w => new Range(Story, w.Item1, w.Item2)));

        private IEnumerable<Tuple<int, int>> WordSpans()
        {
            var text = Story.Text;
            // The first word is the one the start is in.
            int i = Story.GetText(0, StartValue).LastIndexOf('\r') + 1;
            while (i < EndValue)
            {
                int s = i;
                if (char.IsLetterOrDigit(text[i]))
                    while (i < Story.Length && char.IsLetterOrDigit(text[i]))
                        i++;
                else
                    i++;
                if (text[s] != '\r')
                    while (i < Story.Length && text[i] == ' ')
                        i++;
                if (i > StartValue)
                    yield return Tuple.Create(s, i);
            }
        }

        public Font Font => new Font(this);

        #endregion
    }
}
