/*
 * Declares the Office COM interface for one node of a custom XML part: its base name, child nodes,
 * serialized XML, appending a subtree, deleting itself, and XPath selection of a single node. Each
 * member carries a DispId that must match the Office type library for dispatch calls to reach it.
 * Strings cross the boundary as BSTRs. TypeIdentifier with the Guid lets the runtime treat this
 * declaration as the same type as any other declaration of this interface.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Microsoft.Office.Core
{
    [CompilerGenerated]
    [Guid("000CDB04-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [ComImport()]
    public interface CustomXMLNode : _IMsoDispObj
    {
        [DispId(1610809346)]
        string BaseName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809346)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(1610809347)]
        CustomXMLNodes ChildNodes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809347)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(1610809362)]
        string XML
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809362)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// The subtree is passed as XML text in a BSTR and is added under this node.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809364)]
        void AppendChildSubtree([In][MarshalAs(UnmanagedType.BStr)] string XML);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809365)]
        void Delete();
        /// <summary>
        /// The XPath string is evaluated by Office, and the result comes back as another
        /// CustomXMLNode interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809373)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CustomXMLNode SelectSingleNode([In][MarshalAs(UnmanagedType.BStr)] string XPath);
    }
}
