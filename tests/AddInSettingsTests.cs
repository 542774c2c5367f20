using System;
using System.Linq;
using Bradavex.Welrodor.TextEditingTools.AddInSettings.Entity;
using Bradavex.Welrodor.TextEditingTools.AddInSettings.Manager;
using Microsoft.Office.Interop.Word;
using Xunit;

namespace Bradavex.Welrodor.Tests
{
    public class AddInSettingsTests
    {
        /// <summary>
        /// Carries one string besides the base version fields, so the test can tell which saved
        /// copy is read back.
        /// </summary>
        public class KorekturySettings : AddInSettingsBase
        {
            public string Slovnik { get; set; }
        }

        [Fact]
        public void SettingsAreSavedInDocumentAndASecondSaveReplacesTheFirst()
        {
            var document = new Application().Documents.Add();
            var settings = new AddInSettings<KorekturySettings>("KorekturySettings");

            Assert.True(settings.CreateAddInSettingsCustomXmlPart(document, new KorekturySettings { MajorVersion = 1, MinorVersion = 2, Slovnik = "staročeský" }));
            // Refused while a part already exists: the next assert still reads the first copy's
            // Slovnik.
            Assert.False(settings.CreateAddInSettingsCustomXmlPart(document, new KorekturySettings { MajorVersion = 9 }));
            Assert.Equal("staročeský", settings.GetAddInSettingsCustomXmlPartXml(document).Slovnik);
            Assert.True(settings.CurrentAddInSettingsVersion(document).IsEqual(new AddInSettingsVersion { MajorVersion = 1, MinorVersion = 2 }));
            // A settings object made with the parameterless constructor does not find the part
            // stored under the name KorekturySettings.
            Assert.Null(new AddInSettings<KorekturySettings>().GetAddInSettingsCustomXmlPartXml(document));

            Assert.True(settings.DeleteAddInSettingsCustomXmlPart(document));
            Assert.True(settings.CreateAddInSettingsCustomXmlPart(document, new KorekturySettings { MajorVersion = 2, Slovnik = "nový" }));

            // Delete followed by create leaves exactly one part, not two.
            Assert.Equal(1, document.CustomXMLParts.Count);
            Assert.Equal("nový", settings.GetAddInSettingsCustomXmlPartXml(document).Slovnik);
            // The stored version is now 2.0, which is not compatible with major version 1.
            Assert.False(settings.CurrentAddInSettingsVersion(document).IsCompatible(new AddInSettingsVersion { MajorVersion = 1 }));

            // Reading the settings again, as for each document opened, adds no serializer assembly.
            int Serializery() => AppDomain.CurrentDomain.GetAssemblies().Count(a => a.IsDynamic
                && a.GetName().Name == "Microsoft.GeneratedCode" && a.GetTypes().Any(t => t.Name.EndsWith(nameof(KorekturySettings))));
            // Baseline count of dynamic Microsoft.GeneratedCode assemblies holding a type named
            // after KorekturySettings, the name XmlSerializer gives the code it generates; three
            // fresh readers must leave it unchanged.
            var pocet = Serializery();
            for (var i = 0; i < 3; i++)
                Assert.Equal("nový", new AddInSettings<KorekturySettings>("KorekturySettings").GetAddInSettingsCustomXmlPartXml(document).Slovnik);
            Assert.Equal(pocet, Serializery());
        }
    }
}
