using System.Collections.Generic;
using NLog;

namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani.Format
{
    public sealed partial class List : Pagina
    {
    }
}
