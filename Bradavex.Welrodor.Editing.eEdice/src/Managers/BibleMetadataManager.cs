/*
 * Loads Bible book metadata from an XML resource embedded in an assembly and turns it into a
 * BibleStructure of books, chapters and verses. Each of these gets an id, a zero-based index and a
 * label, and each book also gets tooltip text. LoadResources is reachable only through
 * IResourceManager. Until it runs, BibleStructure is null. Loading deserializes the stream with
 * XmlSerializer, and ConvertToBibleStructure then maps each metadata book in order.
 */
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using Bradavex.Welrodor.Bible.BibleMetadata;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models;
using BibleMetadata = Bradavex.Welrodor.Bible.BibleMetadata;
using Bradavex.Welrodor.TextEditingTools.Commons;
using NLog;

namespace Bradavex.Welrodor.Editing.eEdice.Managers
{
    public class BibleMetadataManager : IResourceManager, IBibleMetadataManager
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public BibleStructure BibleStructure { get; private set; }

        public string AssemblyName { get; }
        public string ResourceName { get; }

        /// <summary>
        /// Joins the two names with a dot. Assembly "A.B" and resource "books.xml" give the
        /// manifest name "A.B.books.xml".
        /// </summary>
        private string StreamPath => $"{AssemblyName}.{ResourceName}";

        public BibleMetadataManager(string assemblyName, string resourceName)
        {
            Guard.ArgumentNotNullOrEmpty(nameof(assemblyName), assemblyName, Logger);
            Guard.ArgumentNotNullOrEmpty(nameof(resourceName), resourceName, Logger);

            AssemblyName = assemblyName;
            ResourceName = resourceName;
        }


        void IResourceManager.LoadResources()
        {
            BibleMetadata.Bible bible = null;
            // The assembly is loaded for reflection only, which is enough to read its manifest
            // resources. The stream is disposed once deserialization is done.
            using (var assemblyStream = Assembly.ReflectionOnlyLoad(AssemblyName).GetManifestResourceStream(StreamPath))
            {
                bible = DeserializeXmlBooksMetadataStream(assemblyStream);
            }

            BibleStructure = ConvertToBibleStructure(bible);
        }


        private static BibleStructure ConvertToBibleStructure(BibleMetadata.Bible bible)
        {
            var bibleStructure = new BibleStructure();

            // Counts across all books, so ids run BibleBook_0, BibleBook_1 and so on in metadata
            // order.
            var bookIndex = 0;

            foreach (var book in bible.Books)
            {
                // Object initializer assignments run in order. Id reads bookIndex before Index =
                // bookIndex++ increments it, so for the first book both Id "BibleBook_0" and Index
                // 0 use 0.
                var bibleBook = new BibleBook(book.Abbreviation, book.Name)
                {
                    Id = $"BibleBook_{bookIndex}",
                    Index = bookIndex++,
                    Label = book.Abbreviation
                };
                // Builds the supertip as the testament name, an optional deuterocanonical note and
                // a line break. After that comes one "abbreviation, name" line for each Latin or
                // Czech name, in metadata order.
                bibleBook.Supertip += book.Part == BibleMetadata.Enums.BiblePart.OldTestament ? "Starý zákon" : "Nový zákon";
                bibleBook.Supertip += book.Canon == BibleMetadata.Enums.CanonType.Deuterocanonical ? " (deuterokanonická kniha)" : "";
                bibleBook.Supertip += "\r\n";
                foreach (var name in book.BookNames)
                {
                    // If several Latin names exist, the last one becomes the screentip. With none,
                    // the screentip is left as it was.
                    if (name.Language == "lat") bibleBook.Screentip = name.Name;
                    if (name.Language == "lat" || name.Language == "cze")
                    {
                        bibleBook.Supertip += name.Abbreviation + ", " + name.Name + "\r\n";
                    }
                }

                // Restarts at 0 for each book, so chapter ids are unique only within a book.
                var chapterIndex = 0;
                if (book.Chapters.Count == 0)
                {
                    // Chybí-li metadata o kapitolách a verších, vyplním template příslušná do modálních dropdown
                    // menu pro kapitoly a verše jedničkami
                    
                    var chapter = new BibleChapter(1)
                    {
                        Id = $"BibleChapter_{0}", 
                        Index = 0, 
                        Label = 1.ToString()
                    };
                    
                    // These ids and indexes match what the loop below would give the first chapter
                    // and verse.
                    var verse = new BibleVerse(1)
                    {
                        Id = $"BibleVerse_{0}",
                        Index = 0,
                        Label = 1.ToString()
                    };
                    
                    chapter.Verses.Add(verse);
                    bibleBook.Chapters.Add(chapter);
                    
                }
                else
                {
                    foreach (var chapter in book.Chapters)
                    {
                        // Number and label come from the metadata, while Id and Index come from
                        // position. A chapter list starting at 2 would get label "2" with Index 0.
                        var bibleChapter = new BibleChapter(chapter.Number)
                        {
                            Id = $"BibleChapter_{chapterIndex}",
                            Index = chapterIndex++,
                            Label = chapter.Number.ToString()
                        };
                        // Verses are generated from a count, with a zero-based index and a
                        // one-based number and label; a count of 3 gives numbers and labels 1, 2, 3
                        // and ids BibleVerse_0 to BibleVerse_2.
                        for (int i = 0; i < chapter.Verses; i++)
                        {
                            var bibleVerse = new BibleVerse(i + 1)
                            {
                                Id = $"BibleVerse_{i}",
                                Index = i,
                                Label = (i + 1).ToString()
                            };
                            bibleChapter.Verses.Add(bibleVerse);
                        }

                        // A verse count of zero or less still adds the chapter, with an empty
                        // verse list.
                        bibleBook.Chapters.Add(bibleChapter);
                    }
                }

                bibleStructure.Books.Add(bibleBook);
            }

            return bibleStructure;
        }


        /// <summary>
        /// The root element must deserialize to BibleMetadata.Bible. The reader is disposed here,
        /// but the stream belongs to the caller.
        /// </summary>
        private static BibleMetadata.Bible DeserializeXmlBooksMetadataStream(Stream stream)
        {
            BibleMetadata.Bible bible = null;
            var serializer = new XmlSerializer(typeof(BibleMetadata.Bible));
            using (var reader = XmlReader.Create(stream))
            {
                bible = serializer.Deserialize(reader) as BibleMetadata.Bible;
            }

            return bible;
        }
    }
}
