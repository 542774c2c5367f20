/*
 * Declares the Office COM interface for a single document property, with its name, value and type,
 * all readable and writable, and a Delete method. Each accessor receives a locale ID from the
 * runtime.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Microsoft.Office.Core
{
    [CompilerGenerated]
    [Guid("2DF8D04E-5BFA-101B-BDE5-00AA0044DE52")]
    [TypeIdentifier]
    [ComImport]
    [DefaultMember("Value")]
    public interface DocumentProperty
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Delete();

        /// <summary>
        /// LCIDConversion(0) puts the locale ID first in the unmanaged call, ahead of the setter's
        /// value.
        /// </summary>
        [DispId(3)]
        string Name
        {
            [LCIDConversion(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [LCIDConversion(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The value crosses as a VARIANT, so its .NET type depends on the property's Type. DispId
        /// 0 matches the DefaultMember("Value") on the interface.
        /// </summary>
        [DispId(0)]
        object Value
        {
            [LCIDConversion(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [LCIDConversion(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// The kind of property, as one of the five MsoDocProperties values.
        /// </summary>
        [DispId(5)]
        MsoDocProperties Type
        {
            [LCIDConversion(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [LCIDConversion(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
}
