/*
 * Collects an output folder, a file name and an open-afterwards flag, checks them, and passes them
 * to the injected generator. The folder starts as My Documents and can be replaced through a
 * folder picker. The file name is proposed from the source document's name. The host window is
 * closed before the generator is called, so the dialog is gone while generation runs.
 */
using System;
using System.IO;
using System.Windows;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Managers;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms
{
    /// <summary>
    /// Asks for the folder, the overview file name and whether to open it afterwards, then has it
    /// generated.
    /// </summary>
    public partial class GenerateSemanticCommentOverviewDialog
    {
        private const string DocxExtension = ".docx";

        private readonly ISemanticCommentOverviewGenerator m_generator;

        public GenerateSemanticCommentOverviewDialog(string documentName, ISemanticCommentOverviewGenerator generator)
        {
            m_generator = generator;

            InitializeComponent();

            DirectoryTextBox.Text = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            // For a document "Kniha.docm" the proposed name is "Přehled komentářů - Kniha.docx",
            // because the source's own extension is dropped.
            FileNameTextBox.Text = "Přehled komentářů - " + Path.GetFileNameWithoutExtension(documentName) + DocxExtension;
        }

        private void BrowseButton_OnClick(object sender, RoutedEventArgs e)
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = DirectoryTextBox.Text })
            {
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    DirectoryTextBox.Text = dialog.SelectedPath;
                }
            }
        }

        private void GenerateButton_OnClick(object sender, RoutedEventArgs e)
        {
            string directory = DirectoryTextBox.Text.Trim();
            string fileName = FileNameTextBox.Text.Trim();

            if (!Directory.Exists(directory))
            {
                Warning.Content = "Zadaná složka neexistuje.";
                return;
            }

            // An empty name, or one with a character Windows forbids in file names, stops here.
            // The message is shown and the window stays open for a correction.
            if (fileName.Length == 0 || fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                Warning.Content = "Zadejte platný název souboru.";
                return;
            }

            // The extension is appended only when missing, so "prehled" becomes "prehled.docx"
            // while "prehled.DOCX" is kept.
            if (!fileName.EndsWith(DocxExtension, StringComparison.OrdinalIgnoreCase))
            {
                fileName += DocxExtension;
            }

            Window.GetWindow(this)?.Close();
            // IsChecked is nullable, so an indeterminate checkbox counts as not checked.
            m_generator.Generate(directory, fileName, OpenAfterGenerateCheckBox.IsChecked == true);
        }

        private void CancelButton_OnClick(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this)?.Close();
        }
    }
}
