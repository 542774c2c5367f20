/*
 * Turns a properties Stream into a value of type T.
 */
using System.IO;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.Properties
{
    public interface IStreamDeserializer<T>
    {
        T Deserialize(Stream propsStream);
    }
}
