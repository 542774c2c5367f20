/*
 * Resource manager that also exposes a read-only BibleStructure model alongside the
 * IResourceManager members.
 */
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces
{
    public interface IBibleMetadataManager : IResourceManager
    {
        BibleStructure BibleStructure { get; }        
    }
}
