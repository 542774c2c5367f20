using System.Collections.Generic;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Model;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.ViewModel;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Service
{
    public interface IExportService
    {
        /// <summary>
        /// Writes the typing errors to the file the view model names; false when the
        /// file already exists, which is then left as it is.
        /// </summary>
        bool Export(ExportViewModel viewModel, IList<TypingError> typingErrors);
    }
}
