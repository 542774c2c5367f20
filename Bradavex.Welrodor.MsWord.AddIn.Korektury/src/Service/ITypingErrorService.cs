using System.Collections.Generic;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Model;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.UserControl.Util;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.ViewModel;
using Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Service
{
    public interface ITypingErrorService
    {
        /// <summary>
        /// Finds the words Word's proofing marks as misspelled in the document, grouped by word
        /// with every occurence, and reports the progress.
        /// </summary>
        ICollection<TypingError> GetTypingErrors(Document document, TypingErrorViewModel options,
            IProgressBarEnabled progressBar);
    }
}
