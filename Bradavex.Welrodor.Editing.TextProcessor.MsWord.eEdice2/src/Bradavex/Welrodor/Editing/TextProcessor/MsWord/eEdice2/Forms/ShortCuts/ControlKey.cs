/*
 * Modifier key bit flags, with named combinations built by OR.
 */
using System;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms.ShortCuts
{
    [Flags]
    public enum ControlKey
    {
        Control = 0b_0001,
        Shift = 0b_0010,
        Alt = 0b_0100,
        /// <summary>
        /// Equals 0b0011, value 3.
        /// </summary>
        ControlShift = Control | Shift,
        ControlAlt = Control | Alt
    }
}
