/*
 * Holds the outcome of one download as read-only values and turns it into a short text. Instances
 * are created only through the nested Factory, which stores its first flag as Timeout.
 */
using System;
using System.IO;

namespace Bradavex.Welrodor.Editing.eEdice.WebClient
{
    public interface IFileDownloadResult
    {
        bool Timeout { get; }
        bool Error { get; }
        string Message { get; }
        FileInfo FileInfo { get; }
        Uri Uri { get; }
    }

    public sealed class FileDownloadResult : IFileDownloadResult
    {
        public bool Timeout { get; }
        public bool Error { get; }
        public string Message { get; }
        public FileInfo FileInfo { get; }
        public Uri Uri { get; }

        private FileDownloadResult(bool timeout, bool error, string message, FileInfo fileInfo, Uri uri)
        {
            Timeout = timeout;
            Error = error;
            Message = message;
            FileInfo = fileInfo;
            Uri = uri;
        }

        /// <summary>
        /// Error takes precedence over Timeout: for example, a successful result with the message
        /// "File downloaded." prints "FileDownloadResult: File downloaded.", and a null message
        /// prints "[No message]" while an empty one prints nothing after the colon.
        /// </summary>
        public override string ToString()
        {
            string message;
            if (Error)
            {
                message = "Error occured";

                if (!string.IsNullOrEmpty(Message))
                    message += " " + Message;

            }
            else
            {
                message = Timeout ? "Timeout" : Message ?? "[No message]";
            }
            return $"{nameof(FileDownloadResult)}: {message}";
        }

        /// <summary>
        /// Being internal, the factory lets only this assembly create results; its cancelled
        /// argument becomes the Timeout property.
        /// </summary>
        internal static class Factory
        {
            public static FileDownloadResult Create(bool cancelled, bool error, string message, FileInfo fileInfo,
                Uri uri)
            {
                return new FileDownloadResult(cancelled, error, message, fileInfo, uri);
            }
        }
    }
}
