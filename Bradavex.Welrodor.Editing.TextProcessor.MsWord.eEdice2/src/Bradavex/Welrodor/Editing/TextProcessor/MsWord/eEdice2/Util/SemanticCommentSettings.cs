using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Word;
using NLog;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel;
using Bradavex.Welrodor.TextEditingTools.Commons;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util
{
    /// <summary>
    /// Semantic comment settings stored in the document (the SemanticComments node of the
    /// EediceSettings part): user-defined types and types hidden in the view. A comment belongs to
    /// a type by its author.
    /// </summary>
    public class SemanticCommentSettings
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly Document m_document;
        private readonly DocumentSettings<SemanticComments> m_documentSettings = new DocumentSettings<SemanticComments>();

        public SemanticCommentSettings(Document document)
        {
            Guard.ArgumentNotNull(nameof(document), document, Logger);
            m_document = document;
        }

        /// <summary>
        /// At start, adds empty settings to the document if missing, and hides the comments of types
        /// stored as hidden.
        /// </summary>
        public void StartUp()
        {
            if (!m_documentSettings.HasSettingsNode(m_document))
            {
                m_documentSettings.Save(m_document, new SemanticComments());
            }

            var allTypes = new HashSet<string>(m_document.Comments.Cast<Comment>().Select(c => c.Author));
            var excluded = new HashSet<string>(GetExcludedCommentTypes().Select(t => t.Name));
            UpdateView(allTypes, excluded);
        }

        public List<SemanticCommentType> GetExcludedCommentTypes()
        {
            return m_documentSettings.Load(m_document).ExcludedCommentTypes;
        }

        public void UpdateExcluded(HashSet<string> excludedCommentTypes)
        {
            SemanticComments settings = m_documentSettings.Load(m_document);
            settings.ExcludedCommentTypes = excludedCommentTypes.Select(name => new SemanticCommentType(name)).ToList();
            m_documentSettings.Save(m_document, settings);
        }

        /// <summary>
        /// Hides comments of the excluded types in the document window's view (by comment author)
        /// and shows the others of <paramref name="allCommentTypes"/>.
        /// </summary>
        public void UpdateView(HashSet<string> allCommentTypes, HashSet<string> excludedCommentTypes)
        {
            View view = m_document.ActiveWindow.View;
            foreach (string commentType in allCommentTypes)
            {
                view.Reviewers[commentType].Visible = !excludedCommentTypes.Contains(commentType);
            }
        }

        public List<UserDefinedSemanticCommentType> GetUserDefinedCommentTypes()
        {
            return m_documentSettings.Load(m_document).UserDefinedCommentTypes;
        }

        public void UpdateUserDefined(List<UserDefinedSemanticCommentType> userDefinedCommentTypes)
        {
            SemanticComments settings = m_documentSettings.Load(m_document);
            settings.UserDefinedCommentTypes = userDefinedCommentTypes;
            m_documentSettings.Save(m_document, settings);
        }
    }
}
