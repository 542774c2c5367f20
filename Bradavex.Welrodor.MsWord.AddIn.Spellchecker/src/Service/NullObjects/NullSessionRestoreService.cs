/*
 * Implements the session restore interface as a no-op. No helper process is started and no paths
 * or END marker are written. It only logs an info line on construction and a warning for each
 * call.
 */
using System.IO;
using Microsoft.Office.Interop.Word;
using NLog;
namespace Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Service.NullObjects
{
	public class NullSessionRestoreService : ISessionRestoreService
	{
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
		/// Instanciates new NullSessionRestoreService
		/// </summary>
		public NullSessionRestoreService()
		{
			Logger.Info(string.Format("Created instance of the {0}.", "NullSessionRestoreService"));
		}

		///<inheritdoc />
		public void Execute(Application application, FileInfo executable)
		{
			Logger.Warn(string.Format("Invoked {0} on {1}.", "Execute", "NullSessionRestoreService"));
		}

		/// <inheritdoc />
		public void AddDocumentToRestore(string documentPath)
		{
			Logger.Warn(string.Format("Invoked {0} on {1}.", "AddDocumentToRestore", "NullSessionRestoreService"));
		}

		///<inheritdoc />
		public void Finish()
		{
			// Unlike SessionRestoreService.Finish, this has no started check, so every call logs a
			// warning.
			Logger.Warn(string.Format("Invoked {0} on {1}.", "Finish", "NullSessionRestoreService"));
		}
	}
}
