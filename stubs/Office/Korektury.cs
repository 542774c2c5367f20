// Stand-in for Word (not Word itself): what the Korektury add-in calls. Spell checking against word
// lists: the custom dictionaries added to CustomDictionaries (text files, one word a line, as Word's
// .dic files) are the only dictionaries, a word being known when a list holds it as written, or
// lowercase when it is capitalised or all uppercase. Suggestions are the known words closest to it.
// Footnotes with their own text, and the Replace dialog: with no user to click, Display does what
// "Replace All" would with what the dialog was given, or closes when it was given no replacement.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    public partial class Application
    {
        private CustomDictionaries m_customDictionaries;

        public CustomDictionaries CustomDictionaries => m_customDictionaries ?? (m_customDictionaries = new CustomDictionaries());

        public Dialogs Dialogs => new Dialogs(this);

        internal bool IsKnownWord(string word)
        {
            var lower = word.ToLowerInvariant();
            bool lowerAllowed = word == word.ToUpperInvariant() || word.Substring(1) == lower.Substring(1);
            return CustomDictionaries.Cast<Dictionary>().Any(d => d.Words.Contains(word) || lowerAllowed && d.Words.Contains(lower)
                || word == word.ToUpperInvariant() && d.Words.Any(w => w.ToUpperInvariant() == word));
        }

        public SpellingSuggestions GetSpellingSuggestions(string Word, object CustomDictionary = null, object IgnoreUppercase = null,
            object MainDictionary = null, object SuggestionMode = null)
        {
            if (string.IsNullOrEmpty(Word) || IsKnownWord(Word))
                return new SpellingSuggestions(Enumerable.Empty<SpellingSuggestion>());
            var lower = Word.ToLowerInvariant();
            bool capitalised = char.IsUpper(Word[0]);
            var suggestions = CustomDictionaries.Cast<Dictionary>().SelectMany(d => d.Words).Distinct()
                .Select(w => new { Word = w, Distance = Distance(lower, w.ToLowerInvariant()) })
                .Where(s => s.Distance <= Math.Max(1, Math.Min(2, Word.Length / 3)))
                .OrderBy(s => s.Distance).ThenBy(s => s.Word, StringComparer.CurrentCulture)
                .Select(s => capitalised ? char.ToUpper(s.Word[0]) + s.Word.Substring(1) : s.Word)
                .Distinct();
            return new SpellingSuggestions(suggestions.Select(s => new SpellingSuggestion(s)));
        }

        /// <summary>Edits (insertion, deletion, substitution, swap of neighbours) between two words.</summary>
        private static int Distance(string a, string b)
        {
            var d = new int[a.Length + 1, b.Length + 1];
            for (int i = 0; i <= a.Length; i++)
                d[i, 0] = i;
            for (int j = 0; j <= b.Length; j++)
                d[0, j] = j;
            for (int i = 1; i <= a.Length; i++)
                for (int j = 1; j <= b.Length; j++)
                {
                    int cost = a[i - 1] == b[j - 1] ? 0 : 1;
                    d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
                    if (i > 1 && j > 1 && a[i - 1] == b[j - 2] && a[i - 2] == b[j - 1])
                        d[i, j] = Math.Min(d[i, j], d[i - 2, j - 2] + 1);
                }
            return d[a.Length, b.Length];
        }
    }

    public partial class CustomDictionaries : IEnumerable
    {
        private readonly List<Dictionary> m_items = new List<Dictionary>();

        public int Count => m_items.Count;

        public Dictionary ActiveCustomDictionary { get; set; }

        /// <summary>Loads the word list of the file, created empty when missing; the first one added
        /// becomes the active one.</summary>
        public Dictionary Add(string FileName)
        {
            if (!File.Exists(FileName))
                File.WriteAllText(FileName, string.Empty);
            var dictionary = new Dictionary(FileName);
            m_items.Add(dictionary);
            ActiveCustomDictionary = ActiveCustomDictionary ?? dictionary;
            return dictionary;
        }

        public IEnumerator GetEnumerator() => m_items.ToList().GetEnumerator();
    }

    public partial class Dictionary
    {
        internal readonly HashSet<string> Words;

        internal Dictionary(string fileName)
        {
            Name = System.IO.Path.GetFileName(fileName);
            Path = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(fileName));
            Words = new HashSet<string>(File.ReadAllLines(fileName).Select(l => l.Trim()).Where(l => l.Length > 0));
        }

        public string Name { get; }

        public string Path { get; }
    }

    public partial class SpellingSuggestions : WordCollection<SpellingSuggestion>
    {
        internal SpellingSuggestions(IEnumerable<SpellingSuggestion> items) : base(items)
        {
        }
    }

    public partial class SpellingSuggestion
    {
        internal SpellingSuggestion(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public partial class ProofreadingErrors : WordCollection<Range>
    {
        internal ProofreadingErrors(IEnumerable<Range> items) : base(items)
        {
        }
    }

    public partial class Range
    {
        /// <summary>The unknown words of the range; words holding a digit are not checked.</summary>
        public ProofreadingErrors SpellingErrors
        {
            get
            {
                var errors = new List<Range>();
                var text = Story.Text;
                for (int i = StartValue; i < EndValue;)
                {
                    if (!char.IsLetterOrDigit(text[i]))
                    {
                        i++;
                        continue;
                    }
                    int start = i;
                    while (i < Story.Length && char.IsLetterOrDigit(text[i]))
                        i++;
                    var word = text.ToString(start, i - start);
                    if (!word.Any(char.IsDigit) && !Application.IsKnownWord(word))
                        errors.Add(new Range(Story, start, i));
                }
                if (Story.IsMain && StartValue == 0 && EndValue == Story.Length)
                    Document.SpellingChecked = true;
                return new ProofreadingErrors(errors);
            }
        }
    }

    public partial class Document
    {
        internal readonly List<Footnote> FootnoteList = new List<Footnote>();

        /// <summary>Whether the whole body has been checked since this was last reset.</summary>
        public bool SpellingChecked { get; set; }

        public Footnotes Footnotes => new Footnotes(this);
    }

    public partial class Footnotes : WordCollection<Footnote>
    {
        private readonly Document m_document;

        internal Footnotes(Document document) : base(document.FootnoteList)
        {
            m_document = document;
        }

        /// <summary>A footnote with the text, its reference standing at the end of the range.</summary>
        public Footnote Add(Range Range, object Reference = null, object Text = null)
        {
            var footnote = new Footnote(new Range(Range.Story, Range.End, Range.End), new Story(m_document, false));
            footnote.Range.Text = Text as string ?? string.Empty;
            m_document.FootnoteList.Add(footnote);
            return footnote;
        }
    }

    public partial class Footnote
    {
        private readonly Story m_story;

        internal Footnote(Range reference, Story story)
        {
            Reference = reference;
            m_story = story;
        }

        public Range Reference { get; }

        public Range Range => new Range(m_story, 0, m_story.Length);
    }

    public partial class Dialogs
    {
        private readonly Application m_application;

        internal Dialogs(Application application)
        {
            m_application = application;
        }

        public Dialog this[WdWordDialog Index] => new Dialog(m_application, Index);
    }

    public partial class Dialog
    {
        private readonly Application m_application;

        internal Dialog(Application application, WdWordDialog type)
        {
            m_application = application;
            Type = type;
        }

        public WdWordDialog Type { get; }

        public string Find { get; set; } = string.Empty;

        public string Replace { get; set; } = string.Empty;

        public bool WholeWord { get; set; }

        public bool MatchCase { get; set; }

        /// <summary>-1 when the replacements were made ("Replace All"), 0 when closed without one.</summary>
        public int Display(ref object TimeOut)
        {
            if (Type != WdWordDialog.wdDialogEditReplace || string.IsNullOrEmpty(Find) || string.IsNullOrEmpty(Replace))
                return 0;
            var story = m_application.ActiveDocument.Body;
            var comparison = MatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
            for (int at = story.Text.ToString().LastIndexOf(Find, comparison); at >= 0;
                 at = at == 0 ? -1 : story.Text.ToString().LastIndexOf(Find, at - 1, comparison))
            {
                int end = at + Find.Length;
                if (WholeWord && (at > 0 && char.IsLetterOrDigit(story.Text[at - 1]) || end < story.Length && char.IsLetterOrDigit(story.Text[end])))
                    continue;
                story.Replace(at, end, Replace, null);
            }
            return -1;
        }
    }
}
