using System.Reflection;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Service.Implementation
{
    /// <summary>
    /// The name is the product name of this assembly.
    /// </summary>
    public class AddInNameService : IAddInNameService
    {
        public string Name()
        {
            return typeof(AddInNameService).Assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product;
        }
    }
}
