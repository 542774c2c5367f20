/*
 * Declares the Office COM collection of custom XML parts in a document, with Add to create a part
 * and enumeration over the existing parts.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;

namespace Microsoft.Office.Core
{
    [Guid("000CDB09-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [CompilerGenerated]
    [DefaultMember("Item")]
    [ComImport]
    public interface _CustomXMLParts : _IMsoDispObj, System.Collections.IEnumerable
    {
        /// <summary>
        /// Both arguments are optional. XML is sent as a BSTR, and the schema collection is sent as
        /// a VARIANT.
        /// </summary>
        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CustomXMLPart Add([In] [DefaultParameterValue(""), Optional] [MarshalAs(UnmanagedType.BStr)] string XML,
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object SchemaCollection);

        /// <summary>
        /// DispId -4 exposes the parts to foreach through the IEnumVARIANT-to-IEnumerator
        /// marshaler.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType =
            "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
