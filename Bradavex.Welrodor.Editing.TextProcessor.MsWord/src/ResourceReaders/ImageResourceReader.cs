/*
 * Loads an image embedded in an assembly, found by its exact resource name, and returns an
 * independent copy, or null when no resource has that name.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using Bradavex.Welrodor.TextEditingTools.Commons;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.ResourceReaders
{
    public class ImageResourceReader : ResourceReaderBase
    {
        public Bitmap Read(string resourceName, Assembly assembly)
        {
            Guard.ArgumentNotNull(nameof(assembly), assembly);
            Guard.ArgumentNotNullOrEmpty(nameof(resourceName), resourceName);

            // The name must match exactly, including case, before the stream is opened.
            if (ResourceExists(resourceName, assembly))
            {
                return ReadImageResourceToBitmap(resourceName, assembly);
            }

            // A missing resource is reported as null, not as an exception.
            return (null);
        }

        private Bitmap ReadImageResourceToBitmap(string resourceName, Assembly assembly)
        {
            using (Stream stream = assembly.GetManifestResourceStream(resourceName) ?? throw new MissingManifestResourceException())
            {
            // The reader adds nothing here: its BaseStream is the same resource stream that Bitmap
            // reads.
            using (StreamReader reader = new StreamReader(stream))
            {
                    // Bitmap holds on to its source stream, which is disposed on return, so a copy
                    // that owns its pixels is returned.
                    using (var bitmap = new Bitmap(reader.BaseStream))
                    {
                        return (new Bitmap(bitmap));
                    }
                }
            }
        }
    }
}
