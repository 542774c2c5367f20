/*
 * Declares the Word COM interface for one document comment. It exposes the comment's ranges, its
 * Author and Initial as readable and writable BSTR strings, and Delete. Each member's DispId must
 * match Word's type library, because calls are dispatched by that ID.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Microsoft.Office.Interop.Word
{
    [CompilerGenerated]
    [Guid("0002093D-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [ComImport()]
    public interface Comment
    {
        /// <summary>
        /// Range is the text of the comment itself, as distinct from Reference and Scope below.
        /// </summary>
        [DispId(1003)]
        Range Range
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1003)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Reference is the comment's mark in the document body.
        /// </summary>
        [DispId(1004)]
        Range Reference
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1004)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Scope is the document text that the comment covers.
        /// </summary>
        [DispId(1005)]
        Range Scope
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1005)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(1007)]
        string Author
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1007)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1007)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(1008)]
        string Initial
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1008)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1008)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Removes the comment from the document, after which this COM object should not be used.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void Delete();
    }
}
