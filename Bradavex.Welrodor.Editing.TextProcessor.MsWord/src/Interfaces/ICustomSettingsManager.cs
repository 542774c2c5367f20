/*
 * Keeps settings for a Word interop Document as an XDocument, with load and save calls and string
 * values read or written by property name and namespace.
 */
using System.Xml.Linq;
using Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces
{
    public interface ICustomSettingsManager
    {        
        Document Document { get; set; }
        string XmlPartId { get; set; }
        void LoadData();
        XDocument Items { get; set; }
        void SaveData();
        /// <summary>
        /// The namespace defaults to null here, but SetValue has no default, so callers must always
        /// pass it there.
        /// </summary>
        string GetValue(string propertyName, string @namespace = null);
        void SetValue(string propertyName, string value, string @namespace);
    }
}
