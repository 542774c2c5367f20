/*
 * Stores per-document settings in a Word custom XML part, as setting elements with a name
 * attribute under a settings root. LoadData must run before GetValue or SetValue, since both work
 * on Items. SetValue changes only the in-memory XDocument. SaveData writes all of Items back,
 * replacing the stored part found by id or namespace.
 */
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Interop.Word;
using Bradavex.Welrodor.Editing.eEdice.Helpers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces;

namespace Bradavex.Welrodor.Editing.eEdice.Managers
{
    public class CustomSettingsManager : ICustomSettingsManager
    {
        private static string nameSpace = $"http://settings.example/schemas/e-edition/settings";
        private static XDocument _defaultValue = XDocument.Parse($"<settings xmlns=\"{nameSpace}\"/>");

        public CustomSettingsManager()
        {
            
        }
        
        public CustomSettingsManager(Document document, string xmlPartId)
        {
            Document = document;
            XmlPartId = xmlPartId;
        }

        public Document Document { get; set; }
        public string XmlPartId { get; set; }
        
        

        public void LoadData()
        {
            // The XDocument copy constructor makes a fresh copy of the static default for each
            // load, so edits never reach the shared template.
            Items = CustomXmlPartHelper.GetOrCreateCustomXmlPart(Document, XmlPartId, new XDocument(_defaultValue), nameSpace);
        }


        public XDocument Items { get; set; }
        public void SaveData()
        {
            CustomXmlPartHelper.SaveCustomXmlPart(Document, XmlPartId, Items, nameSpace);
        }

        public string GetValue(string propertyName, string @namespace = null)
        {
            // A null namespace means the settings namespace. Passing another one reads and writes
            // setting elements in that namespace instead.
            XNamespace ns = @namespace ?? nameSpace;
            // The first setting with a matching name wins. Every setting element checked before
            // the match needs a name attribute.
            var setting = Items.Descendants(ns + "setting").FirstOrDefault(s => s.Attribute("name").Value == propertyName);
            if (setting != null)
            {
                return setting.Value;
            }

            return null;
        }

        public void SetValue(string propertyName, string value, string @namespace)
        {
            XNamespace ns = @namespace ?? nameSpace;
            var setting = Items.Descendants(ns + "setting").FirstOrDefault(s => s.Attribute("name").Value == propertyName);
            if (setting == null)
            {
                // A missing setting is appended as a direct child of the root. A null value gives
                // an empty element.
                Items.Root.Add(new XElement(ns + "setting",new XAttribute("name", propertyName), value));
            }
            else
            {
                setting.Value = value;
            }
        }


    }
}
