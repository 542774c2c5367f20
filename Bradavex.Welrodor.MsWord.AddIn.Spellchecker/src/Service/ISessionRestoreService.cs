using System.IO;
using Microsoft.Office.Interop.Word;
namespace Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Service
{
	/// <summary>
	/// Call Execute first, then AddDocumentToRestore any number of times, then Finish. The helper
	/// reads quoted paths, one per line, until END.
	/// </summary>
	public interface ISessionRestoreService
	{
		/// <summary>
		/// Starts the executable and passes it the paths of the documents open in the application
		/// </summary>
		/// <param name="application">document list is being used</param>
		/// <param name="executable">executable that will be started</param>
		void Execute(Application application, FileInfo executable);
		/// <summary>
		/// Passes the document path to the started executable
		/// </summary>
		/// <param name="documentPath">appended document file path</param>
		void AddDocumentToRestore(string documentPath);
		/// <summary>
		/// Indicates by the string END that all neccesary documents were passed
		/// </summary>
		void Finish();
	}
}
