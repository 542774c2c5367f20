/*
 * Writes a T to a given Stream, returning a Stream.
 */
using System.IO;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.Properties
{
    public interface IStreamSerializer<T>
    {
        Stream Serialize(T xmlTypeAnnotated, Stream stream);
    }
}
