/*
 * Checks that the ribbon XML shipped in eEdice2 and the TemplateRibbon class agree: every callback
 * the XML names must be a public instance method of TemplateRibbon with the return type and
 * parameters Office expects for that attribute. Signatures are compared as strings built from full
 * type names, because the methods come from a reflection-only load of the assembly, whose Type
 * objects never equal those of the copy loaded for running. The test then pins some control ids
 * and the item order of one drop-down.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.NewManagers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.ResourceReaders;
using Microsoft.Office.Core;
using Xunit;

namespace Bradavex.Welrodor.Tests
{
    public partial class Eedice2Tests
    {
        /// <summary>
        /// TemplateRibbon's public methods, read from a reflection-only copy of eEdice2: under Mono, reading them from the loaded
        /// assembly loads the class, which fails on its WPF-typed fields and leaves the type unusable for the other tests.
        /// </summary>
        private static string[] TemplateRibbonSignatures()
        {
            var directory = Path.GetDirectoryName(typeof(RibbonVisibilityManager).Assembly.Location);
            // A reflection-only load resolves no dependency by itself: a dependency found as a
            // .dll beside eEdice2 is loaded from there, any other reflection-only by its full
            // display name.
            ResolveEventHandler resolve = (sender, args) =>
            {
                var file = Path.Combine(directory, new AssemblyName(args.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.ReflectionOnlyLoadFrom(file) : Assembly.ReflectionOnlyLoad(args.Name);
            };
            AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += resolve;
            try
            {
                // With throwOnError true a renamed or absent TemplateRibbon fails here instead of
                // giving null; DeclaredOnly keeps inherited methods out of the list.
                return Assembly.ReflectionOnlyLoadFrom(typeof(RibbonVisibilityManager).Assembly.Location)
                    .GetType("Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.TemplateRibbon", true)
                    .GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .Select(m => Signature(m.ReturnType, m.Name, m.GetParameters().Select(p => p.ParameterType))).ToArray();
            }
            finally
            {
                // The handler is removed even when loading throws, so it does not stay attached
                // for later tests in the same domain.
                AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve -= resolve;
            }
        }

        /// <summary>
        /// Example: a callback X returning bool with one IRibbonControl gives "System.Boolean
        /// X(Microsoft.Office.Core.IRibbonControl)", the same text for reflection-only and ordinary
        /// types.
        /// </summary>
        private static string Signature(Type returnType, string name, IEnumerable<Type> parameters) =>
            $"{returnType.FullName} {name}({string.Join(", ", parameters.Select(p => p.FullName))})";

        [Fact]
        public void EveryCallbackTheRibbonXmlNamesIsAPublicMethodOfTemplateRibbonWithThatCallbacksParameters()
        {
            // Ribbon elements are in this namespace, so the lookups by element name below need it.
            XNamespace ns = "http://schemas.microsoft.com/office/2006/01/customui";
            var ribbon = XDocument.Parse(new TextResourceReader().Read(RibbonXmlName, typeof(RibbonVisibilityManager).Assembly));
            var methods = TemplateRibbonSignatures();
            Type[] control = { typeof(IRibbonControl) }, item = { typeof(IRibbonControl), typeof(int) };
            // Office's callback forms: attribute (and the element, where onAction differs) -> return type and parameters.
            (Type, Type[]) Expected(XElement element, string attribute)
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
                    // Any other attribute that passes the filter below is taken as a get or on
                    // callback returning string with one IRibbonControl.
                    default: return (typeof(string), control);
                }
            }

            // Only attribute names starting with get or on, or loadImage, count as callbacks.
            // Distinct drops repeats of one name with one form, so a callback shared by several
            // controls is checked once, while a name used in two forms stays twice and needs a
            // matching method for each.
            var callbacks = ribbon.Descendants().SelectMany(e => e.Attributes()
                .Where(a => a.Name.LocalName.StartsWith("get") || a.Name.LocalName.StartsWith("on") || a.Name.LocalName == "loadImage")
                .Select(a => (a.Value, Expected(e, a.Name.LocalName)))).Distinct().ToList();
            // Keeps the loop from passing with nothing checked when the filter or the resource
            // yields few callbacks.
            Assert.True(callbacks.Count > 60);
            foreach (var (name, (returnType, parameters)) in callbacks)
            {
                Assert.Contains(Signature(returnType, name, parameters), methods);
            }

            string[] Ids(string element) => ribbon.Descendants(ns + element).Select(e => (string)e.Attribute("id")).ToArray();
            // Comparing sequences also fixes the order of the six pagination items.
            Assert.Equal(new[] { "PaginaceNabidkaFolio", "PaginaceNabidkaPagina", "PaginaceNabidkaKvart", "PaginaceNabidkaOsmerka", "PaginaceNabidkaDvanacterka", "PaginaceNabidkaSestnacterka" },
                ribbon.Descendants(ns + "dropDown").Single(d => (string)d.Attribute("id") == "PaginaceNabidka").Elements(ns + "item").Select(i => (string)i.Attribute("id")));
            // Assert.Subset takes the superset first: each of these five ids must be the id of
            // some dropDown or editBox.
            Assert.Subset(new HashSet<string>(Ids("dropDown").Concat(Ids("editBox"))), new HashSet<string> { "BibleBookDropDown", "BibleChapterDropDown", "BibleVerseDropDown", "PaginaceCislo", "VersCislo" });
            // Here the listed ids may sit on any element of the ribbon; each must be present.
            Assert.Subset(new HashSet<string>(ribbon.Descendants().Select(e => (string)e.Attribute("id"))), new HashSet<string> { "eEdiceTab", "ZnackovaniOdstavceBoxMain", "ZnackovaniZnakyBoxMain", "ZnakyVlozitSemantickeKomentareNabidka",
                "GenerateSemanticCommentsDocument", "ReloadSemanticCommentsTexts", "ShowSemanticCommentsSettings", "ShowSemanticCommentsView", "ReviewShowComments", "ZobrazeniZnakuVyberKonceOdstavcu",
                "ZobrazeniZnakuVyberMezery", "ZobrazeniZnakuVyberTabulatory", "ZobrazeniZnakuVyberZvyrazneniPoli", "ZobrazeniZnakuVyberZvyrazneniKomentaru" });
        }
    }
}
