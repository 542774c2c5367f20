/*
 * Resource manager that maps an image id to a full-name string.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces
{
    public interface IImageManager : IResourceManager
    {
        string GetImageFullName(string imageId);
    }
}
