/*
 * Declares the Office COM collection of document properties. It can be indexed, extended with Add
 * and enumerated. Several members pass a locale ID that the interop layer supplies.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Microsoft.Office.Core
{
    [CompilerGenerated]
    [Guid("2DF8D04D-5BFA-101B-BDE5-00AA0044DE52")]
    [TypeIdentifier]
    [ComImport]
    public interface DocumentProperties : System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId 0 makes this the default member. Index is marshaled as a VARIANT, so a string
        /// name or an integer position can be passed.
        /// </summary>
        [DispId(0)]
        DocumentProperty this[[In][MarshalAs(UnmanagedType.Struct)] object Index]
        {
            // LCIDConversion(1) makes the runtime insert the current locale ID as the second
            // unmanaged argument, after Index.
            [LCIDConversion(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// With LCIDConversion(5), the locale ID goes after all five declared arguments. The three
        /// optional VARIANT arguments may be omitted by the caller.
        /// </summary>
        [LCIDConversion(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DocumentProperty Add([In][MarshalAs(UnmanagedType.BStr)] string Name, [In] bool LinkToContent,
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object Type,
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object Value,
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object LinkSource);

        /// <summary>
        /// Lets foreach walk the properties through the IEnumVARIANT-to-IEnumerator marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType =
            "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
