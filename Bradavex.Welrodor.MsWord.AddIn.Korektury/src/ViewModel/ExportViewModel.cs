namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.ViewModel
{
    /// <summary>
    /// The options of the export, bound to the controls of the Export tab.
    /// </summary>
    public class ExportViewModel : ViewModelBase
    {
        private string m_directory;
        private string m_fileName;
        private bool m_openAfterExport;

        public string Directory
        {
            get => m_directory;
            set => Set(ref m_directory, value);
        }

        public string FileName
        {
            get => m_fileName;
            set => Set(ref m_fileName, value);
        }

        public bool OpenAfterExport
        {
            get => m_openAfterExport;
            set => Set(ref m_openAfterExport, value);
        }
    }
}
