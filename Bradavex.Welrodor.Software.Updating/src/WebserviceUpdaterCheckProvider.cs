using Bradavex.Welrodor.Software.Updating.Abstractions;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Bradavex.Welrodor.Editing.eEdice.WebClient;
using Bradavex.Welrodor.TextEditingTools.Commons;
using NLog;
using Bradavex.Welrodor.Software.Updating.Properties;

namespace Bradavex.Welrodor.Software.Updating
{
	public class WebserviceUpdaterCheckProvider : IUpdaterCheckProvider
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Stáhne informace o aktuální verzi softwaru.
		/// </summary>
		/// <param name="updateCallback">Callback volaný v případě úspěšného stažení informací o verzi.</param>
		/// <param name="errorCallback">Callback volaný v případě nezdaru.</param>
		/// <remarks>Callback <paramref name="errorCallback"/> dostává FileDownloadResult, nebo výjimku, když stažený feed nejde přečíst.</remarks>
		public void GetFeed(Action<ISoftwareInfo> updateCallback, Action<object> errorCallback)
		{
			// Each call downloads into a fresh temporary file, which the callback deletes once the
			// feed is handled.
			var feedDownload = new FileDownload(Resources.CheckForUpdate_XmlFeed_Url, Path.GetTempFileName());

			feedDownload.AddCallback(result =>
			{
				// Only a download that neither failed nor timed out is parsed; anything else goes
				// to errorCallback with the raw result, and a feed that cannot be read with the
				// exception.
				if (!result.Error && !result.Timeout)
				{
					SoftwareInfo softwareInfo = null;
					try
					{
						var document          = XDocument.Load(result.FileInfo.FullName);

						SoftwareVersion currentVersion;
						// The TryParse result is ignored, so a malformed currentVersion attribute
						// reaches the caller as 0.0.0.0.
						SoftwareVersion.TryParse(ReadVersion(document), out currentVersion);

						// DateTime.Parse uses the current culture, so the feed date must be written in
						// a form that culture reads.
						var releaseDate = DateTime.Parse(ReadReleaseDate(document));

						var name        = document.Root.Descendants("name").FirstOrDefault().Value;
						var description = document.Root.Descendants("version").FirstOrDefault().Descendants("description").FirstOrDefault().Value;

						softwareInfo = new SoftwareInfo(name, currentVersion, releaseDate, description);
					}
					catch (Exception exception)
					{
						errorCallback(exception);
					}

					if (softwareInfo != null)
						updateCallback(softwareInfo);
				}
				else
				{
					errorCallback(result);
				}

				// Cleanup runs after either callback; a delete failure is only logged so it cannot
				// reach the download code.
				if (File.Exists(result.FileInfo.FullName))
				{
					try
					{
						File.Delete(result.FileInfo.FullName);
					}
					catch (Exception exception)
					{
						Logger.Error(exception);
					}
				}
			});

			// The timeout is 20000 milliseconds, that is 20 seconds.
			feedDownload.DownloadToTempAsync(20000);
		}

		private string ReadVersion(XDocument document)
		{
			Guard.ArgumentNotNull(nameof(document), document, Logger);

			var root = document.Root;
			Guard.ArgumentNotNull(nameof(root), root, Logger);

			// The first version element anywhere under the root supplies the currentVersion
			// attribute.
			return root.Descendants("version").FirstOrDefault().Attributes("currentVersion").FirstOrDefault().Value;
		}

		private string ReadReleaseDate(XDocument document)
		{
			Guard.ArgumentNotNull(nameof(document), document, Logger);

			var root = document.Root;
			Guard.ArgumentNotNull(nameof(root), root, Logger);

			return root.Descendants("version").FirstOrDefault().Attributes("majorReleaseDate").FirstOrDefault().Value;
		}
	}
}
