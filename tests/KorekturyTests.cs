using System;
using System.Collections.Generic;
using System.IO;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Enum;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Helper;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Model;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Service.Implementation;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.ViewModel;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.WindowsRegistry;
using Registry = Microsoft.Win32.Registry;
using RegistryHive = Microsoft.Win32.RegistryHive;
using Xunit;

namespace Bradavex.Welrodor.Tests
{
    public class KorekturyTests
    {
        private static TypingError Error(int id, string word, params int[] starts)
        {
            var error = new TypingError(id, word);
            foreach (var start in starts)
                error.Occurences.Add(new Occurence(start, start + word.Length));
            return error;
        }

        [Fact]
        public void ExportWritesTheListInTheChosenFormatAndRefusesAnExistingFile()
        {
            var directory = Path.Combine(Path.GetTempPath(), "KorekturyTests-" + Guid.NewGuid());
            Directory.CreateDirectory(directory);
            try
            {
                var errors = new List<TypingError> { Error(1, "slovoo", 0, 20), Error(2, "\"chiba\"", 10) };
                var plain = new ExportViewModel { Directory = directory, FileName = "a_Preklepy.txt" };
                var csv = new ExportViewModel { Directory = directory, FileName = "a.csv", Format = ExportFormat.Csv };

                Assert.True(new ExportService().Export(plain, errors));
                Assert.True(new ExportService().Export(csv, errors));
                Assert.Equal(new[] { "slovoo\t2", "\"chiba\"\t1" }, File.ReadAllLines(Path.Combine(directory, "a_Preklepy.txt")));
                Assert.Equal(new[] { "Slovo;Četnost", "\"slovoo\";2", "\"\"\"chiba\"\"\";1" },
                    File.ReadAllLines(Path.Combine(directory, "a.csv")));

                Assert.False(new ExportService().Export(plain, new List<TypingError>()));
                Assert.Equal(2, File.ReadAllLines(Path.Combine(directory, "a_Preklepy.txt")).Length);
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }

        [Fact]
        public void RegistryReaderReadsTheLexiconsFolderAboutOpens()
        {
            var key = RegistryKey.Create(RegistryHive.CurrentUser, @"Software\BRADAVEX\Tests\Korektury\OldCzech");
            Registry.SetValue(key.FullKey, "LexiconsFolder", "/tmp/slovniky");

            Assert.Equal(@"HKEY_CURRENT_USER\Software\BRADAVEX\Tests\Korektury\OldCzech", key.FullKey);
            Assert.Equal("/tmp/slovniky", new RegistryReaderService().ReadStringValue(key, "LexiconsFolder"));
            Assert.Null(new RegistryReaderService().ReadStringValue(key, "Missing"));
        }

        [Fact]
        public void ListHeaderMarksOnlyTheColumnLastSorted()
        {
            var header = new ListHeader { WordColumnOccurences = "(2×)", FreqColumnOccurences = "(3×)" };
            Assert.Equal("(2×)", header.WordColumnOccurences);

            header.SortFreqDescending();
            Assert.Equal("(2×)", header.WordColumnOccurences);
            Assert.Equal("(3×) ▼", header.FreqColumnOccurences);

            header.SortWordAscending();
            Assert.Equal("(2×) ▲", header.WordColumnOccurences);
            Assert.Equal("(3×)", header.FreqColumnOccurences);
        }
    }
}
