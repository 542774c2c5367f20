/*
 * Turns a modifier choice and a trigger key into the integer code Word uses for key bindings. The
 * modifier flags are split into an ordered list of Word keys, and the trigger is looked up in one
 * key map shared by all calls. Application.BuildKeyCode then receives them, with unused trailing
 * arguments set to Type.Missing.
 */
using System;
using Microsoft.Office.Interop.Word;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms.ShortCuts
{
    public class KeysWdKeyConverter
    {
        private static readonly IKeyMap KeyMap = ShortCuts.KeyMap.Factory.Create();

        public static int CreateKeyCode(Microsoft.Office.Interop.Word.Application application, ControlKey controlKey, Keys triggerKey)
        {
            var controlKeys = ControlKeyToWdKey(controlKey);
            var triggerKeyWd = KeysToWdKey(triggerKey);

            // With all three modifiers set, Control, Alt, Shift and the trigger fill all four
            // arguments.
            if (controlKeys.Count == 3)
            {
                object param2 = controlKeys[1];
                object param3 = controlKeys[2];
                object param4 = triggerKeyWd;
                return application.BuildKeyCode(controlKeys[0], ref param2, ref param3, ref param4);
            }

            // Example: with the Control and Shift flags set, the list is [wdKeyControl,
            // wdKeyShift] and the call is BuildKeyCode(control, shift, trigger, Missing).
            if (controlKeys.Count == 2)
            {
                object param2 = controlKeys[1];
                object param3 = triggerKeyWd;
                object param4 = Type.Missing;
                return application.BuildKeyCode(controlKeys[0], ref param2, ref param3, ref param4);
            }

            if (controlKeys.Count == 1)
            {
                object param2 = triggerKeyWd;
                object param3 = Type.Missing;
                object param4 = Type.Missing;
                return application.BuildKeyCode(controlKeys[0], ref param2, ref param3, ref param4);
            }

            // Reached only when no flag is set, so a shortcut without any modifier cannot be
            // encoded.
            throw new Exception("There must be at least one control key");
        }

        private static List<WdKey> ControlKeyToWdKey(ControlKey controlKey)
        {
            var result = new List<WdKey>();

            // Flags are tested in a fixed order, which fixes the argument order passed to
            // BuildKeyCode.
            if ((controlKey & ControlKey.Control) == ControlKey.Control)
            {
                result.Add(WdKey.wdKeyControl);
            }

            if ((controlKey & ControlKey.Alt) == ControlKey.Alt)
            {
                result.Add(WdKey.wdKeyAlt);
            }

            if ((controlKey & ControlKey.Shift) == ControlKey.Shift)
            {
                result.Add(WdKey.wdKeyShift);
            }

            return result;
        }

        private static WdKey KeysToWdKey(Keys key)
        {
            // There is no null check here: if the map returns null for a key, reading WdKey
            // throws.
            return KeyMap.FindByKeys(key).WdKey;
        }
    }
}
