/*
 * Declares the Word COM collection of comments, with a count, an indexer and enumeration.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Microsoft.Office.Interop.Word
{
    [CompilerGenerated]
    [Guid("00020940-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [ComImport()]
    public interface Comments : System.Collections.IEnumerable
    {
        /// <summary>
        /// Enables foreach over the comments through the IEnumVARIANT-to-IEnumerator marshaler.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType =
            "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        [DispId(2)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        /// <summary>
        /// Word collections are 1-based, so valid indexes run from 1 to Count.
        /// </summary>
        [DispId(0)]
        Comment this[[In] int Index]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
