/*
 * Declares the interface an Office add-in implements to supply its ribbon XML.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Microsoft.Office.Core
{
    [CompilerGenerated]
    [Guid("000C0396-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [ComImport()]
    public interface IRibbonExtensibility
    {
        /// <summary>
        /// Given a ribbon ID, returns the ribbon markup as a BSTR string.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCustomUI([In][MarshalAs(UnmanagedType.BStr)] string RibbonID);
    }
}
