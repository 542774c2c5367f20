using System.IO;
using Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Service.Implementation;
using Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Util;
using Microsoft.Win32;
using Xunit;

namespace Bradavex.Welrodor.Tests
{
    public class SpellcheckerTests
    {
        [Fact]
        public void LexiconIsEnabledSeenAsEnabledAndDisabledInRegistry()
        {
            var key = new RegistryKeyService().Build(AppSettings.DEFAULT_REGISTRY_HIVE, @"Software\BRADAVEX\Tests\Spellchecker\Lexicon");
            var service = new CustomLexiconService();
            var lexiconPath = Path.Combine(Path.GetTempPath(), AppSettings.LEXICO_RELATIV_PATH);

            service.Enable(key, @"C:\jiny\slovnik.lex");
            Assert.False(service.IsEnabled(key, AppSettings.LEXICO_RELATIV_PATH));

            service.Enable(key, lexiconPath);
            Assert.Equal(lexiconPath, Registry.GetValue(key.FullKey, AppSettings.LEXICO_REGISTRY_VALUE_NAME, null));
            Assert.True(service.IsEnabled(key, AppSettings.LEXICO_RELATIV_PATH));

            service.Disable(key);
            Assert.Null(Registry.GetValue(key.FullKey, AppSettings.LEXICO_REGISTRY_VALUE_NAME, null));
            Assert.False(service.IsEnabled(key, AppSettings.LEXICO_RELATIV_PATH));
        }
    }
}
