/*
 * Immutable record of a finished download: a message, the saved file's full path and the source
 * URL, created only through the internal factory within this assembly.
 */
namespace Bradavex.Welrodor.Net40.WebClient
{
	public sealed class FileDownloadResult
	{
		public string Message { get; }
		public string FilePath { get; }
		public string Url { get; }
		private FileDownloadResult(string message, string tempFilePath, string url)
		{
			Message = message;
			// The download passes the full path it saved the file to.
			FilePath = tempFilePath;
			Url = url;
		}
		public override string ToString() => $"{nameof(FileDownloadResult)}: {Message}";
		internal static class Factory
		{
			public static FileDownloadResult CreateResult(string message, string tempFilePath, string url)
				=> new FileDownloadResult(message, tempFilePath, url);
		}
	}
}
