// Stand-in for Word (not Word itself): the members the eEdice2 add-in (005) calls beyond the rest of
// the stand-in.
using System.Collections.Generic;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public partial class Application
    {
        /// <summary>A key code as Word builds it: the sum of the keys given; modifiers are flags above the
        /// key codes, and arguments that are not keys (Missing) add nothing.</summary>
        public int BuildKeyCode(WdKey Arg1, ref object Arg2, ref object Arg3, ref object Arg4)
        {
            int code = (int)Arg1;
            foreach (var arg in new[] { Arg2, Arg3, Arg4 })
            {
                if (arg is WdKey key)
                    code += (int)key;
            }
            return code;
        }
    }

    public partial class Range
    {
        /// <summary>Moves the end forward by Count characters, or by Count runs of one character style
        /// (wdCharacterFormatting); returns how many units it moved.</summary>
        public int MoveEnd(object Unit = null, object Count = null)
        {
            int count = Count is int c ? c : 1;
            int end = EndValue;
            int moved = 0;
            for (; moved < count && end < Story.Length; moved++)
            {
                var style = Story.Formats[end].CharStyle;
                do end++;
                while (Unit is WdUnits unit && unit == WdUnits.wdCharacterFormatting && end < Story.Length && Story.Formats[end].CharStyle == style);
            }
            End = end;
            return moved;
        }
    }

    public partial class Document
    {
        public CommandBars CommandBars { get; } = new CommandBars();
    }
}

namespace Microsoft.Office.Core
{
    /// <summary>The document window's command bars (task panes such as "Navigation"), by name.</summary>
    public class CommandBars
    {
        private readonly Dictionary<string, CommandBar> m_bars = new Dictionary<string, CommandBar>();

        public CommandBar this[object Index] => m_bars.TryGetValue(Index.ToString(), out var bar) ? bar : m_bars[Index.ToString()] = new CommandBar(Index.ToString());
    }

    public class CommandBar
    {
        internal CommandBar(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>The bar's child that has the keyboard focus; null while the focus is elsewhere (the
        /// stand-in has no window focus, so the document keeps it).</summary>
        public object accFocus { get; set; }
    }
}
