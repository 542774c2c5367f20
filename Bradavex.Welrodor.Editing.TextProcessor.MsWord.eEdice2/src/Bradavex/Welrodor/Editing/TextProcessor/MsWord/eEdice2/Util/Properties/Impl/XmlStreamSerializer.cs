/*
 * Writes T as XML into the given stream with a new XmlSerializer and returns that same stream,
 * still open for the caller.
 */
using System.IO;
using System.Xml.Serialization;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.Properties.Impl
{
    public class XmlStreamSerializer<T> : IStreamSerializer<T>
    {
        public Stream Serialize(T xmlTypeAnnotated, Stream stream)
        {
            new XmlSerializer(typeof(T)).Serialize(stream, xmlTypeAnnotated);
            return stream;
        }
    }
}
