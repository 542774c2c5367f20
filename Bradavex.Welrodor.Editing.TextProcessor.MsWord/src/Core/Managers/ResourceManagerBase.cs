/*
 * Subclasses set AssemblyName and ResourceName through the protected setters, then call
 * LoadResources, which fills Items; Items stays null until that call.
 */
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.Managers
{
    /// <summary>
    /// Base of the embedded resource managers: loads the XML resource AssemblyName + "." +
    /// ResourceName from the AssemblyName assembly.
    /// </summary>
    public class ResourceManagerBase : IResourceManager
    {
        public string AssemblyName { get; protected set; }

        public string ResourceName { get; protected set; }

        public XDocument Items { get; protected set; }

        public virtual void LoadResources()
        {
            // The assembly is loaded only for inspection, so none of its code can run, but its
            // embedded resources can still be read.
            Assembly assembly = Assembly.ReflectionOnlyLoad(AssemblyName);
            // For example, assembly "A" and resource "B.xml" give "A.B.xml".
            string fullNameResource = AssemblyName + "." + ResourceName;
            using (Stream stream = assembly.GetManifestResourceStream(fullNameResource))
            {
                Items = XDocument.Load(stream);
            }
        }
    }
}
