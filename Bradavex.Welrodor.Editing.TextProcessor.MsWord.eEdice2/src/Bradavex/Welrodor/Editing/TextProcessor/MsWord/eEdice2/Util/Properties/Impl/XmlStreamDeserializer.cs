/*
 * Reads a whole stream into T with a new XmlSerializer on each call; the caller owns and closes
 * the stream.
 */
using System.IO;
using System.Xml.Serialization;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.Properties.Impl
{
    public class XmlStreamDeserializer<T> : IStreamDeserializer<T>
    {
        public T Deserialize(Stream propsStream)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(propsStream);
        }
    }
}
