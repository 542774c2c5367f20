using System.Collections.Generic;
using System.Xml.Serialization;
using Bradavex.Welrodor.TextEditingTools.AddInSettings.Entity;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel
{
    /// <summary>
    /// The SemanticComments node in the document's EediceSettings part: user-defined semantic
    /// comment types and the types whose comments are hidden in the view.
    /// </summary>
    [XmlRoot("SemanticComments")]
    public class SemanticComments : AddInSettingsBase
    {
        [XmlArray("UserDefinedCommentTypes")]
        [XmlArrayItem("UserDefinedSemanticCommentType")]
        public List<UserDefinedSemanticCommentType> UserDefinedCommentTypes { get; set; } = new List<UserDefinedSemanticCommentType>();

        [XmlArray("ExcludedCommentTypes")]
        [XmlArrayItem("SemanticCommentType")]
        public List<SemanticCommentType> ExcludedCommentTypes { get; set; } = new List<SemanticCommentType>();
    }
}
