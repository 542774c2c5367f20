using Bradavex.Welrodor.TextEditingTools.Commons.WindowsRegistry;
using Registry = Microsoft.Win32.Registry;
using RegistryHive = Microsoft.Win32.RegistryHive;
using Xunit;

namespace Bradavex.Welrodor.Tests
{
    public class CommonsTests
    {
        [Fact]
        public void RegistryReaderReadsValueWrittenUnderCurrentUser()
        {
            var key = RegistryKey.Factory.Build(RegistryHive.CurrentUser, @"Software\BRADAVEX\Tests\Commons");
            Registry.SetValue(key.FullKey, "BackgroundUpdate", "snooze");

            Assert.Equal("snooze", Reader.ReadStringValue(key, "BackgroundUpdate"));
            Assert.Null(Reader.ReadStringValue(key, "Missing"));
        }
    }
}
