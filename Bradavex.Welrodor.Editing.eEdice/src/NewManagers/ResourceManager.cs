using Bradavex.Welrodor.Editing.eEdice.Managers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces;
using Bradavex.Welrodor.TextEditingTools.Commons;
using NLog;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.NewManagers
{
    /// <summary>
    /// Holds the managers of the eEdice resources (styles, semantic comment items and Bible metadata), all
    /// read from the manifest resources of one assembly.
    /// </summary>
    public class ResourceManager
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public IStyleManager StyleManager { get; }
        public ISemanticCommentItemManager SemanticCommentItemManager { get; }
        public IBibleMetadataManager BibleMetadataManager { get; }

        private ResourceManager(IStyleManager styleManager, ISemanticCommentItemManager semanticCommentItemManager, IBibleMetadataManager bibleMetadataManager)
        {
            StyleManager = styleManager;
            SemanticCommentItemManager = semanticCommentItemManager;
            BibleMetadataManager = bibleMetadataManager;
        }

        public static class Factory
        {
            /// <summary>
            /// Creates the three managers for the resources of the assembly and loads each of them.
            /// </summary>
            public static ResourceManager Create(string assemblyName, string stylesResource, string semanticCommentItemsResource, string bibleResource)
            {
                Guard.ArgumentNotNullOrEmpty(nameof(assemblyName), assemblyName, Logger);

                var styleManager = new StyleManager(assemblyName, stylesResource);
                var semanticCommentItemManager = new SemanticCommentItemManager(assemblyName, semanticCommentItemsResource);
                var bibleMetadataManager = new BibleMetadataManager(assemblyName, bibleResource);

                // BibleMetadataManager implements LoadResources explicitly, so each is loaded through the interface.
                foreach (IResourceManager manager in new IResourceManager[] { styleManager, semanticCommentItemManager, bibleMetadataManager })
                {
                    manager.LoadResources();
                }

                return new ResourceManager(styleManager, semanticCommentItemManager, bibleMetadataManager);
            }
        }
    }
}
