/*
 * Declares the Office ribbon handle an add-in uses to refresh its controls and to switch the
 * active tab.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Microsoft.Office.Core
{
    [CompilerGenerated]
    [Guid("000C03A7-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [ComImport]
    public interface IRibbonUI
    {
        /// <summary>
        /// Invalidate makes Office query the callbacks again for every control, while
        /// InvalidateControl does this for the single control whose Id it is given.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Invalidate();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InvalidateControl([In][MarshalAs(UnmanagedType.BStr)] string ControlID);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ActivateTab([In][MarshalAs(UnmanagedType.BStr)] string ControlID);
    }
}
