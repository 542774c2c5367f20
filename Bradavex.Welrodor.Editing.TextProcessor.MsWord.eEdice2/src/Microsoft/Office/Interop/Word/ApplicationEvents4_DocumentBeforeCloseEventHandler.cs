/*
 * Declares Word's handler type for the event raised before a document closes, called with that
 * document and a Cancel flag.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.ApplicationEvents4_DocumentBeforeCloseEventHandler")]
    public delegate void ApplicationEvents4_DocumentBeforeCloseEventHandler([In][MarshalAs(UnmanagedType.Interface)] Document Doc, [In][Out]
    ref bool Cancel);
}
