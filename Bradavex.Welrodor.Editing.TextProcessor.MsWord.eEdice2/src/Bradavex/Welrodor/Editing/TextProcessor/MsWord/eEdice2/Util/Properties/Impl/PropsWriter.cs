using System.IO;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.Properties.Impl
{
    /// <summary>
    /// Writes <typeparamref name="T"/> into a settings file through the given serializer,
    /// replacing the file's content.
    /// </summary>
    public class PropsWriter<T>
    {
        public void Write(string filePath, T props, IStreamSerializer<T> serializer)
        {
            using (var stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                serializer.Serialize(props, stream);
            }
        }
    }
}
