/*
 * Declares how one add-in settings object of type T is kept as a custom XML part in a Word
 * document, and how T is converted to and from the stored XML string.
 */
using Microsoft.Office.Interop.Word;
using Bradavex.Welrodor.TextEditingTools.AddInSettings.Entity;

namespace Bradavex.Welrodor.TextEditingTools.AddInSettings.Manager
{
    public interface IAddInSettings<T>
        where T : AddInSettingsBase
    {
        /// <summary>
        /// The implementation returns false without adding anything when a part with that root name
        /// already exists.
        /// </summary>
        bool CreateAddInSettingsCustomXmlPart(Document document, T initXml);
        bool HasAddInSettingsCustomXmlPart(Document document);
        /// <summary>
        /// Returns null when the document holds no settings part.
        /// </summary>
        AddInSettingsVersion CurrentAddInSettingsVersion(Document document);
        bool DeleteAddInSettingsCustomXmlPart(Document document);
        T GetAddInSettingsCustomXmlPartXml(Document document);
        string Serialize(T addInSettingsObject);

        /// <summary>
        /// Deserializuje XML ze vstupního stringu.
        /// </summary>
        /// <param name="addInSettingXml">XML řetězec</param>
        /// <returns>Objekt XML</returns>
        T Deserialize(string addInSettingXml);
    }
}
