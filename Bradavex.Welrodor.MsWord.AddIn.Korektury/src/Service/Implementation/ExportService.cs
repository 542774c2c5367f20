/*
 * Writes one "word<tab>count" line for each typing error, in list order, into Directory combined
 * with FileName. When OpenAfterExport is set, it then opens the file through the shell. An
 * existing file is never overwritten: the method logs a warning and returns false before writing
 * anything.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Model;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.ViewModel;
using Bradavex.Welrodor.TextEditingTools.Commons;
using NLog;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Service.Implementation
{
    /// <summary>
    /// Writes "slovo&lt;tab&gt;četnost" lines.
    /// </summary>
    public class ExportService : IExportService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public bool Export(ExportViewModel viewModel, IList<TypingError> typingErrors)
        {
            Guard.ArgumentNotNull(nameof(viewModel), viewModel, Logger);
            Guard.ArgumentNotNull(nameof(typingErrors), typingErrors, Logger);
            // If FileName is a rooted path, Path.Combine returns it alone and Directory is
            // ignored.
            var path = Path.Combine(viewModel.Directory, viewModel.FileName);
            if (File.Exists(path))
            {
                Logger.Warn(string.Format("Export file {0} already exists.", path));
                return false;
            }
            var text = new StringBuilder();
            foreach (var typingError in typingErrors)
                text.AppendLine(string.Format("{0}\t{1}", typingError.Word, typingError.Count));
            // Encoding.UTF8 writes a byte order mark at the start of the file.
            File.WriteAllText(path, text.ToString(), Encoding.UTF8);
            Logger.Info(string.Format("{0} typing errors exported to {1}.", typingErrors.Count, path));
            if (viewModel.OpenAfterExport)
                Process.Start(path)?.Dispose();
            return true;
        }
    }
}
