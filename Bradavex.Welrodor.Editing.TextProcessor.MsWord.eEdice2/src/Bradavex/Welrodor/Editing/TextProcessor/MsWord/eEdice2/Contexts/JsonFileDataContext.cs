/*
 * Reads a JSON file into a JObject as soon as the object is constructed, and can write a
 * replacement JObject back to the same path. The constructor turns the URI into a local path and
 * parses the file at once, so a missing file or malformed JSON makes construction fail. Derived
 * classes supply LoadData and SaveChanges. The protected SaveChanges overload swaps the held
 * object and overwrites the file. Disposing releases the parsed object.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Contexts
{
    public abstract class JsonFileDataContext : IDataContext, IDisposable
    {
        private static readonly NLog.ILogger Logger = NLog.LogManager.GetCurrentClassLogger();

        protected JObject JsonFileJObject;
        private bool m_disposed;

        public abstract bool SaveChanges();

        public abstract void LoadData();

        public string FilePath { get; }

        protected JsonFileDataContext(Uri fileUri)
        {
            // The file URI is turned into a local path: escapes such as %20 are decoded and
            // slashes become the system's separators.
            FilePath = fileUri.LocalPath;
            Logger.Debug("Path to 'view settings': " + FilePath);

            ReadFile();
        }

        private void ReadFile()
        {
            // The final true argument lets the reader pick the encoding from a byte-order mark,
            // with UTF-8 used when there is none.
            using (var fileStream = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
            using (var tr = new StreamReader(fileStream, Encoding.UTF8, true))
            {
                try
                {
                    // The cast throws InvalidCastException if the root is an array or a plain
                    // value, and the catch below does not handle that.
                    JsonFileJObject = (JObject)JToken.ReadFrom(new JsonTextReader(tr));
                }
                catch (JsonReaderException exception)
                {
                    // Parse errors surface as a plain Exception whose message carries the file
                    // path and the parser's message.
                    throw new Exception("Resource file \"" + FilePath + "\" is not well-formated json." + "\nsrc: " + exception.Message);
                }
            }
        }

        protected virtual void Dispose(bool dispose)
        {
            // The flag turns every call after the first into a no-op. The finalizer path, which
            // passes false, only sets the flag.
            if (m_disposed) return;

            if (dispose)
            {
                JsonFileJObject = null;
            }

            m_disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~JsonFileDataContext()
        {
            Dispose(false);
        }

        protected bool SaveChanges(JObject jObject)
        {
            // The held object is replaced before writing, so it already holds the new content even
            // if the write then fails.
            JsonFileJObject = jObject;
            // FileMode.Create truncates an existing file or creates a missing one. The method
            // returns true whenever no exception escapes.
            using (var streamWriter = new StreamWriter(new FileStream(FilePath, FileMode.Create), Encoding.UTF8))
            using (var writer = new JsonTextWriter(streamWriter))
            {
                JsonFileJObject.WriteTo(writer);
            }

            return true;
        }
    }
}
