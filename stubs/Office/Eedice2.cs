// Stand-in for Word (not Word itself): the members the eEdice2 add-in (005) calls beyond the rest of
// the stand-in.
namespace Microsoft.Office.Interop.Word
{
    public partial class Application
    {
        /// <summary>A key code as Word builds it: the sum of the keys given; modifiers are flags above the
        /// key codes, and arguments that are not keys (Missing) add nothing.</summary>
        public int BuildKeyCode(WdKey Arg1, ref object Arg2, ref object Arg3, ref object Arg4)
        {
            int code = (int)Arg1;
            foreach (var arg in new[] { Arg2, Arg3, Arg4 })
            {
                if (arg is WdKey key)
                    code += (int)key;
            }
            return code;
        }
    }
}
