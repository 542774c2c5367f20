using System;
using System.Reflection;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.ResourceReaders
{
    public class ResourceReaderBase
    {
        /// <summary>
        /// Case-insensitive linear search of the assembly's manifest resource names.
        /// </summary>
        protected bool ResourceExists(string resourceName, Assembly assembly)
        {
            string[] resourceNames = assembly.GetManifestResourceNames();

            for (int i = 0; i < resourceNames.Length; ++i)
            {
                if (String.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return (true);
                }
            }

            return (false);
        }
    }
}
