// Stand-in for Word (not Word itself): spell checking from word lists. The words known are those of
// the custom dictionaries (one word a line; Word's own dictionaries are not here); suggestions are
// the known words nearest by edit distance. Also the footnotes, whose text is checked too, the find and
// replace dialog, and Quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    public partial class Application
    {
        private readonly Dictionary<WdWordDialog, Dialog> m_dialogs = new Dictionary<WdWordDialog, Dialog>();

        public CustomDictionaries CustomDictionaries { get; } = new CustomDictionaries();

        internal HashSet<string> KnownWords()
        {
            var lists = CustomDictionaries.Cast<Dictionary>().Select(d => d.FullName);
            return new HashSet<string>(lists.Where(File.Exists).SelectMany(File.ReadAllLines).Select(w => w.Trim()).Where(w => w.Length > 0), StringComparer.Ordinal);
        }

        /// <summary>A word is right when a list holds it as it is written, or in lower case.</summary>
        internal static bool IsKnown(HashSet<string> words, string word) => words.Contains(word) || words.Contains(word.ToLowerInvariant());

        public SpellingSuggestions GetSpellingSuggestions(string Word, object CustomDictionary = null, object IgnoreUppercase = null,
            object MainDictionary = null, object SuggestionMode = null)
        {
            var words = KnownWords();
            if (string.IsNullOrEmpty(Word) || IsKnown(words, Word))
                return new SpellingSuggestions(Enumerable.Empty<SpellingSuggestion>());
            string lower = Word.ToLowerInvariant();
            var suggestions = words.Select(w => new { Word = w, Distance = Distance(lower, w.ToLowerInvariant()) })
                .Where(s => s.Distance <= 2)
                .OrderBy(s => s.Distance).ThenBy(s => s.Word, StringComparer.CurrentCulture)
                .Select(s => new SpellingSuggestion(char.IsUpper(Word[0]) ? char.ToUpper(s.Word[0]) + s.Word.Substring(1) : s.Word));
            return new SpellingSuggestions(suggestions.Take(10));
        }

        /// <summary>Edit distance with a swap of two neighbours counting as one edit.</summary>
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

        /// <summary>Word's built-in dialogs; each keeps its settings for the session.</summary>
        public Dialogs Dialogs => new Dialogs(m_dialogs);

        /// <summary>Closes every document; nothing is saved (the documents live in memory).</summary>
        public void Quit(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null) => DocumentList.Clear();
    }

    public partial class CustomDictionaries : IEnumerable
    {
        private readonly List<Dictionary> m_items = new List<Dictionary>();

        /// <summary>The dictionary words are added to: the first one added.</summary>
        public Dictionary ActiveCustomDictionary => m_items.FirstOrDefault();

        public Dictionary Add(string FileName)
        {
            var dictionary = new Dictionary(Path.GetFullPath(FileName));
            m_items.Add(dictionary);
            return dictionary;
        }

        public IEnumerator GetEnumerator() => m_items.ToList().GetEnumerator();
    }

    public partial class Dictionary
    {
        internal Dictionary(string fullName)
        {
            FullName = fullName;
        }

        internal string FullName { get; }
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
        /// <summary>The words of the range that no word list knows.</summary>
        public ProofreadingErrors SpellingErrors
        {
            get
            {
                var words = Application.KnownWords();
                var errors = new List<Range>();
                for (int i = StartValue; i < EndValue;)
                {
                    if (!char.IsLetter(Story.Text[i]))
                    {
                        i++;
                        continue;
                    }
                    int start = i;
                    while (i < Story.Length && char.IsLetter(Story.Text[i]))
                        i++;
                    if (!Application.IsKnown(words, Story.GetText(start, i)))
                        errors.Add(new Range(Story, start, i));
                }
                return new ProofreadingErrors(errors);
            }
        }
    }

    public partial class Document
    {
        internal readonly List<Footnote> FootnoteList = new List<Footnote>();

        /// <summary>Setting false asks for a new check, which the stand-in always makes.</summary>
        public bool SpellingChecked { set { } }

        public Footnotes Footnotes => new Footnotes(this);
    }

    public partial class Footnotes : WordCollection<Footnote>
    {
        private readonly Document m_document;

        internal Footnotes(Document document) : base(document.FootnoteList.OrderBy(f => f.Reference.Start))
        {
            m_document = document;
        }

        /// <summary>A footnote referenced at the range, with the given text.</summary>
        public Footnote Add(Range Range, object Reference = null, object Text = null)
        {
            var footnote = new Footnote(Range.Duplicate, new Story(m_document, false));
            footnote.Range.Text = Text as string ?? string.Empty;
            m_document.FootnoteList.Add(footnote);
            return footnote;
        }
    }

    public partial class Footnote
    {
        private readonly Story m_text;

        internal Footnote(Range reference, Story text)
        {
            Reference = reference;
            m_text = text;
        }

        internal Range Reference { get; }

        public Range Range => new Range(m_text, 0, m_text.Length);
    }

    public partial class Dialogs
    {
        private readonly Dictionary<WdWordDialog, Dialog> m_dialogs;

        internal Dialogs(Dictionary<WdWordDialog, Dialog> dialogs)
        {
            m_dialogs = dialogs;
        }

        public Dialog this[WdWordDialog Index] => m_dialogs.TryGetValue(Index, out var dialog) ? dialog : m_dialogs[Index] = new Dialog();
    }

    /// <summary>The find and replace dialog's fields; no one sits at this Word to press a button, so
    /// Display returns 0, as when the dialog is cancelled.</summary>
    public partial class Dialog
    {
        public string Find { internal get; set; } = string.Empty;
        public string Replace { internal get; set; } = string.Empty;
        public bool WholeWord { internal get; set; }
        public bool MatchCase { internal get; set; }

        public int Display(ref object TimeOut) => 0;
    }
}
