using System.IO;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.Properties.Impl
{
    /// <summary>
    /// Reads a settings file into <typeparamref name="T"/> through the given deserializer.
    /// </summary>
    public class PropsReader<T>
    {
        public T Read(string filePath, IStreamDeserializer<T> deserializer)
        {
            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                return deserializer.Deserialize(stream);
            }
        }
    }
}
