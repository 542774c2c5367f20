/*
 * Defines XML-serializable Bible metadata: a Bible holds Books, and each Book holds localized
 * BookName entries and Chapters with verse counts. XmlSerializer maps properties to attributes and
 * nested arrays under the given namespace, using the parameterless constructors to create objects.
 * Book and chapter ids are written as xml:id and, when none is assigned, are derived lazily from
 * the book abbreviation.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using BiblePart = Bradavex.Welrodor.Bible.BibleMetadata.Enums.BiblePart;
using CanonType = Bradavex.Welrodor.Bible.BibleMetadata.Enums.CanonType;

namespace Bradavex.Welrodor.Bible.BibleMetadata
{
    [XmlRoot("bible", Namespace = "http://vokabular.bradavex.cas.cz/schemas/bible/metadata")]
    public class Bible
    {
        [XmlArray("books")]
        [XmlArrayItem("book")]
        public List<Book> Books { get; set; }

        public Bible()
        {
            // The capacity of 120 only presizes the list; any number of books may be added.
            Books = new List<Book>(120);
        }
    }

    public class BookName
    {
        [XmlAttribute("language")]
        public string Language { get; set; }

        [XmlAttribute("abbreviation")]
        public string Abbreviation { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("source")]
        public string Source { get; set; }

        /// <summary>
        /// Kept as a string, unlike Book.Number, so the n attribute is written verbatim and left
        /// out when null.
        /// </summary>
        [XmlAttribute("n")]
        public string Number { get; set; }

        public BookName()
        {
        }

        public BookName(string language, string abbreviation, string name)
        {
            Language = language;
            Abbreviation = abbreviation;
            Name = name;
        }

        public BookName(string language, string abbreviation, string name, string source)
            : this(language, abbreviation, name)
        {
            Source = source;
        }
    }

    [XmlRoot("book")]
    public class Book
    {
        /// <summary>
        /// A null value means no id has been assigned or derived yet.
        /// </summary>
        string _identifier;

        [XmlAttribute("id", Namespace = "http://www.w3.org/XML/1998/namespace")]
        public string Identifier 
        {
            get
            {
                // Falls back to Abbreviation on first read and caches it, so later changes to
                // Abbreviation do not change the id; while Abbreviation is null, the check repeats
                // on every read.
                if(_identifier == null)
                {
                    _identifier = Abbreviation;
                }

                return _identifier;
            }
            set 
            {
                _identifier = value; 
            } 
        }

        [XmlAttribute("n")]
        public int Number { get; set; }

        [XmlAttribute("abbreviation")]
        public string Abbreviation { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("canon")]
        public CanonType Canon { get; set; }

        [XmlAttribute("part")]
        public BiblePart Part { get; set; }

        [XmlArray("names")]
        [XmlArrayItem("name")]
        public List<BookName> BookNames { get; set; }

        [XmlArray("chapters")]
        [XmlArrayItem("chapter")]
        public List<Chapter> Chapters { get; set; }

        public Book()
        {
            // Both lists start empty, so items can be added straight after construction.
            this.BookNames = new List<BookName>();
            this.Chapters = new List<Chapter>();
        }

        public Book(int number, string abbreviation, string name, CanonType canon, BiblePart part)
            : this()
        {
            this.Number = number;
            this.Abbreviation = abbreviation;
            this.Name = name;
            this.Canon = canon;
            this.Part = part;
        }
    }

    [XmlRoot("chapter")]
    public class Chapter
    {
        string _identifier;
        
        [XmlAttribute("id", Namespace = "http://www.w3.org/XML/1998/namespace")]
        public string Identifier 
        {
            get
            {
                if(_identifier == null)
                {
                    // Builds the id from the owning book's abbreviation with spaces removed, plus
                    // the chapter number: abbreviation "1 Sam" with number 3 gives "1Sam.3". Book
                    // must be set unless an id was assigned or read from XML.
                    _identifier = String.Format("{0}.{1}", Book.Abbreviation.Replace(" ", string.Empty), this.Number);
                }
                return _identifier;
            }
            set 
            {
                _identifier = value; 
            } 
        }

        [XmlAttribute("number")]
        public int Number { get; set; }

        [XmlAttribute("verses")]
        public int Verses { get; set; }

        /// <summary>
        /// Excluded from XML, so after deserialization this stays null until a caller sets it.
        /// </summary>
        [XmlIgnore]
        public Book Book { get; set; }

        public Chapter()
        {   
        }

        /// <summary>
        /// Does not add the chapter to book.Chapters; the caller must do that.
        /// </summary>
        public Chapter(Book book, int number, int verses)
        {
            this.Book   = book;
            this.Number = number;
            this.Verses = verses;
        }
    }
}
