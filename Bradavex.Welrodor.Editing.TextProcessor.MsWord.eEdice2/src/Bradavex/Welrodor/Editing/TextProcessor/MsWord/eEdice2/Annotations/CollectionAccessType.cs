/*
 * Bit flags for kinds of collection access.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Annotations
{
    using System;

    [Flags]
    public enum CollectionAccessType
    {
        None = 0x0000,
        Read = 0x0001,
        ModifyExistingContent = 0x0002,

        /// <summary>
        /// Holds 0x0002 (modify existing) plus an extra bit, 0x0004.
        /// </summary>
        UpdatedContent = 0x0006,
    }
}
