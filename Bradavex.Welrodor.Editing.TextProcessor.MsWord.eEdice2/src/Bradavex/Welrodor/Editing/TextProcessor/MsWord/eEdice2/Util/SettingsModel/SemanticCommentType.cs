using System;
using System.Xml.Serialization;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel
{
    /// <summary>
    /// Dodatna vrstvica vsebine
    /// </summary>
    [XmlRoot("SemanticCommentType")]
    public class SemanticCommentType
    {
        /// <summary>
        /// Naziv dodatne vsebine - je unikaten
        /// </summary>
        [XmlAttribute("name")]
        public String Name { get; set; }
        /// <summary>
        /// Konstruktor z imenom
        /// </summary>
        public SemanticCommentType(String name)
        {
            this.Name = name;
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object before it
        /// fills Name from the "name" attribute.
        /// </summary>
        public SemanticCommentType() 
        {
            this.Name = "undefined";

        }

        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType()) { return false; }
            if (this.Name != ((SemanticCommentType)obj).Name) { return false; }
      
            return true;
        }

        public override int GetHashCode()
        {
            // A null Name throws here.
            return this.Name.GetHashCode();
        }
    }
}
