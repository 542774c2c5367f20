/*
 * Returns the whole text of a resource embedded in an assembly, or an empty string when no
 * resource has that exact name.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using Bradavex.Welrodor.TextEditingTools.Commons;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.ResourceReaders
{
    public class TextResourceReader : ResourceReaderBase
    {
        public string Read(string resourceName, Assembly assembly)
        {
            Guard.ArgumentNotNull(nameof(assembly), assembly);
            Guard.ArgumentNotNullOrEmpty(nameof(resourceName), resourceName);

            if (ResourceExists(resourceName, assembly))
            {
                return ReadTextResourceToString(resourceName, assembly);
            }

            // Callers cannot tell a missing resource from an empty one, since both give
            // String.Empty.
            return (String.Empty);
        }

        private string ReadTextResourceToString(string resourceName, Assembly assembly)
        {
            using (Stream stream = assembly.GetManifestResourceStream(resourceName) ?? throw new MissingManifestResourceException())
            {
            using (StreamReader reader = new StreamReader(stream))
            {
                    // StreamReader decodes as UTF-8 unless a byte order mark names another
                    // encoding.
                    return (reader.ReadToEnd());
                }
            }
        }
    }
}
