/*
 * Base contract: assembly and resource name strings plus a LoadResources() call.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces
{
    public interface IResourceManager
    {
        string AssemblyName { get; }
        string ResourceName { get; }
        void LoadResources();
    }
}
