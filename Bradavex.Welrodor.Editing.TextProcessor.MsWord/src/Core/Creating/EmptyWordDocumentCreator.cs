using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using NLog;
using Bradavex.Welrodor.TextEditingTools.Commons;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.Creating
{
    /// <summary>
    /// Creates a new empty Word package in the given folder (without the main part, which the
    /// caller adds). An existing file of the same name is overwritten.
    /// </summary>
    public class EmptyWordDocumentCreator : IWordDocumentCreator
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly string m_directory;
        private readonly string m_fileName;

        public EmptyWordDocumentCreator(string directory, string fileName)
        {
            Guard.ArgumentNotNullOrEmpty(nameof(directory), directory, Logger);
            Guard.ArgumentNotNullOrEmpty(nameof(fileName), fileName, Logger);

            m_directory = directory;
            m_fileName = fileName;
        }

        public WordprocessingDocument Create()
        {
            string path = Path.Combine(m_directory, m_fileName);
            Logger.Info($"Creating empty Word document {path}");
            return WordprocessingDocument.Create(path, WordprocessingDocumentType.Document);
        }
    }
}
