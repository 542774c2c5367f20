using System;
using System.Reflection;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.ResourceReaders
{
    public class ResourceReaderBase
    {
        /// <summary>
        /// Linear search of the assembly's manifest resource names; the case must match, as
        /// GetManifestResourceStream needs it.
        /// </summary>
        protected bool ResourceExists(string resourceName, Assembly assembly)
        {
            string[] resourceNames = assembly.GetManifestResourceNames();

            for (int i = 0; i < resourceNames.Length; ++i)
            {
                if (String.Compare(resourceName, resourceNames[i], StringComparison.Ordinal) == 0)
                {
                    return (true);
                }
            }

            return (false);
        }
    }
}
