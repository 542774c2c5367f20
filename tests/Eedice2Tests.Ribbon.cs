using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.NewManagers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.ResourceReaders;
using Microsoft.Office.Core;
using Xunit;

namespace Bradavex.Welrodor.Tests
{
    // Mono reads TemplateRibbon's methods by reflection, found by name: a typeof() would make it load the WPF-typed fields.
    public partial class Eedice2Tests
    {
        [Fact]
        public void EveryCallbackTheRibbonXmlNamesIsAPublicMethodOfTemplateRibbonWithThatCallbacksParameters()
        {
            XNamespace ns = "http://schemas.microsoft.com/office/2006/01/customui";
            var templateRibbon = typeof(RibbonVisibilityManager).Assembly.GetType("Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.TemplateRibbon", true);
            var ribbon = XDocument.Parse(new TextResourceReader().Read(RibbonXmlName, templateRibbon.Assembly));
            Type[] control = { typeof(IRibbonControl) }, item = { typeof(IRibbonControl), typeof(int) };
            // Office's callback forms: attribute (and the element, where onAction differs) -> return type and parameters.
            (Type, Type[]) Signature(XElement element, string attribute)
            {
                switch (attribute)
                {
                    case "onLoad": return (typeof(void), new[] { typeof(IRibbonUI) });
                    case "loadImage": return (typeof(System.Drawing.Bitmap), new[] { typeof(string) });
                    case "getImage": return (typeof(System.Drawing.Bitmap), control);
                    case "getVisible": case "getEnabled": case "getPressed": return (typeof(bool), control);
                    case "getItemCount": return (typeof(int), control);
                    case "getItemID": case "getItemLabel": case "getItemScreentip": case "getItemSupertip": return (typeof(string), item);
                    case "onChange": return (typeof(void), new[] { typeof(IRibbonControl), typeof(string) });
                    case "onAction" when element.Name.LocalName == "toggleButton": return (typeof(void), new[] { typeof(IRibbonControl), typeof(bool) });
                    case "onAction" when element.Name.LocalName == "dropDown": return (typeof(void), new[] { typeof(IRibbonControl), typeof(string), typeof(int) });
                    case "onAction": return (typeof(void), control);
                    default: return (typeof(string), control);
                }
            }

            var callbacks = ribbon.Descendants().SelectMany(e => e.Attributes()
                .Where(a => a.Name.LocalName.StartsWith("get") || a.Name.LocalName.StartsWith("on") || a.Name.LocalName == "loadImage")
                .Select(a => (a.Value, Signature(e, a.Name.LocalName)))).Distinct().ToList();
            Assert.True(callbacks.Count > 60);
            var methods = templateRibbon.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            foreach (var (name, (returnType, parameters)) in callbacks)
            {
                var method = methods.SingleOrDefault(m => m.Name == name && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(parameters));
                Assert.True(method != null, $"{name}({string.Join(", ", parameters.Select(p => p.Name))})");
                Assert.True(method.ReturnType == returnType, $"{name} returns {method.ReturnType.Name}");
            }

            string[] Ids(string element) => ribbon.Descendants(ns + element).Select(e => (string)e.Attribute("id")).ToArray();
            Assert.Equal(new[] { "PaginaceNabidkaFolio", "PaginaceNabidkaPagina", "PaginaceNabidkaKvart", "PaginaceNabidkaOsmerka", "PaginaceNabidkaDvanacterka", "PaginaceNabidkaSestnacterka" },
                ribbon.Descendants(ns + "dropDown").Single(d => (string)d.Attribute("id") == "PaginaceNabidka").Elements(ns + "item").Select(i => (string)i.Attribute("id")));
            Assert.Subset(new HashSet<string>(Ids("dropDown").Concat(Ids("editBox"))), new HashSet<string> { "BibleBookDropDown", "BibleChapterDropDown", "BibleVerseDropDown", "PaginaceCislo", "VersCislo" });
            Assert.Subset(new HashSet<string>(ribbon.Descendants().Select(e => (string)e.Attribute("id"))), new HashSet<string> { "eEdiceTab", "ZnackovaniOdstavceBoxMain", "ZnackovaniZnakyBoxMain", "ZnakyVlozitSemantickeKomentareNabidka",
                "GenerateSemanticCommentsDocument", "ReloadSemanticCommentsTexts", "ShowSemanticCommentsSettings", "ShowSemanticCommentsView", "ReviewShowComments", "ZobrazeniZnakuVyberKonceOdstavcu",
                "ZobrazeniZnakuVyberMezery", "ZobrazeniZnakuVyberTabulatory", "ZobrazeniZnakuVyberZvyrazneniPoli", "ZobrazeniZnakuVyberZvyrazneniKomentaru" });
        }
    }
}
