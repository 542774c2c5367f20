namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Service
{
    public interface IAddInNameService
    {
        /// <summary>
        /// The add-in's name as the user sees it.
        /// </summary>
        string Name();
    }
}
