/*
 * Declares the Office COM collection of custom XML nodes returned by CustomXMLNode.ChildNodes, so
 * that it can be walked with foreach.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;

namespace Microsoft.Office.Core
{
    [CompilerGenerated]
    [Guid("000CDB03-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [ComImport()]
    [DefaultMember("Item")]
    public interface CustomXMLNodes : _IMsoDispObj, System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard enumerator member. The custom marshaler wraps the COM
        /// IEnumVARIANT in an IEnumerator, and "new" puts this method in place of IEnumerable's.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType =
            "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
