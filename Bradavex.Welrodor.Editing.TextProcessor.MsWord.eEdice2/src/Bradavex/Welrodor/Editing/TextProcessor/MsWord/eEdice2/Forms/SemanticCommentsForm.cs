/*
 * Lets the user choose which comment authors, treated as semantic comment types, stay visible in a
 * Word document. On load, each distinct comment Author is listed once and checked unless
 * SemanticCommentSettings reports it as excluded. Save computes the excluded set as every listed
 * type minus the checked ones, stores it, updates the view through the same settings object, then
 * closes. Closing by any path clears the ribbon's pressed flag and redraws the ribbon. Save stays
 * disabled until the list is clicked or one of the check-all or uncheck-all buttons is used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms
{
    public partial class SemanticCommentsForm : Form
    {
        private readonly HashSet<string> m_excludedCommentList = new HashSet<string>();
        /// <summary>
        /// Holds every type already placed in the list so each author appears once; Save also uses
        /// it as the full set of listed types.
        /// </summary>
        private readonly HashSet<string> m_addedCommentList = new HashSet<string>();
        private readonly SemanticCommentSettings m_semanticCommentSettings;
        private TemplateRibbon m_templateRibbon;

        private readonly Document m_document;

        public SemanticCommentsForm(Document document, TemplateRibbon templateRibbon)
        {
            if (document == null)
            {
                throw new Exception("Semantic comments form: Document can not be null");
            }

            m_document = document;
            m_templateRibbon = templateRibbon;

            m_semanticCommentSettings = new SemanticCommentSettings(m_document);

            // Runs on every close path (Save, Cancel or the window's close box), so the ribbon
            // toggle always returns to unpressed.
            this.Closing += (sender, args) =>
            {
                m_templateRibbon.SemanticCommentsSettingsGetPressedCallbackValue = false;
                m_templateRibbon.RibbonUI.Invalidate();
            };

            InitializeComponent();
            StartUpWindow();
        }

        private void StartUpWindow()
        {
            this.Text = @"Zobrazení sémantických komentářů";
            SaveButton.Enabled = false;
            CenterToScreen();
        }

        /// <summary>
        /// A second call adds only types not yet listed, because m_addedCommentList is kept between
        /// calls. Example: comments by A, B, A with B excluded give two items, A checked and B
        /// unchecked.
        /// </summary>
        public void LoadSemanticComments()
        {
            List<SemanticCommentType> excludedCommentTypes = m_semanticCommentSettings.GetExcludedCommentTypes();

            foreach (Comment comment in m_document.Comments)
            {
                string commentType = comment.Author;

                if (m_addedCommentList.Contains(commentType))
                {
                    continue;
                }

                if (excludedCommentTypes.Contains(new SemanticCommentType(commentType)))
                {
                    commentsCheckList.Items.Add(commentType, false);
                    m_excludedCommentList.Add(commentType);
                }
                else
                {
                    commentsCheckList.Items.Add(commentType, true);
                }

                m_addedCommentList.Add(commentType);
            }
        }

        private void ShowNoSemanticCommentsLabel(Document document)
        {
            // The label docks over the whole client area and is shown only when the document has
            // no comments at all.
            if (document.Comments.Count == 0)
            {
                noSemanticCommentsLabel.Visible = true;
                return;
            }

            noSemanticCommentsLabel.Visible = false;
        }

        private void SemanticCommentsForm_Load(object sender, EventArgs e)
        {
            LoadSemanticComments();
            ShowNoSemanticCommentsLabel(m_document);
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Example: listed {A, B, C} with A and C checked leaves {B} as the new excluded set.
            HashSet<string> newExcludedCommentList = new HashSet<string>(m_addedCommentList);

            for (int i = 0; i < commentsCheckList.CheckedItems.Count; i++)
            {
                newExcludedCommentList.Remove(commentsCheckList.CheckedItems[i].ToString());
            }

            // The exclusion list is stored first, then the view is updated with both the full and
            // the excluded sets.
            m_semanticCommentSettings.UpdateExcluded(newExcludedCommentList);
            m_semanticCommentSettings.UpdateView(m_addedCommentList, newExcludedCommentList);

            Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// CheckOnClick is on, so a single click both selects and toggles an item, and any click
        /// enables Save.
        /// </summary>
        private void commentsCheckList_SelectedIndexChanged(object sender, EventArgs e)
        {
            SaveButton.Enabled = true;
        }

        private void ChooseAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < commentsCheckList.Items.Count; i++)
            {
                commentsCheckList.SetItemChecked(i, true);
            }

            SaveButton.Enabled = true;
        }

        private void ChooseNothing_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < commentsCheckList.Items.Count; i++)
            {
                commentsCheckList.SetItemChecked(i, false);
            }

            SaveButton.Enabled = true;
        }
    }
}
