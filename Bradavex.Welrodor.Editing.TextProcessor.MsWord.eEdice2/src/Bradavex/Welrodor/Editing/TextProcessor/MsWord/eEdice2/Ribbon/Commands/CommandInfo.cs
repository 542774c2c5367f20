/*
 * Attribute that tags a command with a category, name, tag and tooltip. A tooltip that is not
 * given is stored as an empty string, so Tooltip is never null, while the other three values are
 * kept exactly as passed.
 */
using System;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands
{
    public class CommandInfo : Attribute
    {
        public CommandInfo(string category, string name, string tag, string tooltip = null)
        {
            Category = category;
            Name = name;
            Tag = tag;
            if (tooltip == null)
            {
                Tooltip = string.Empty;
            }
            else
            {
                Tooltip = tooltip;
            }
        }

        public string Category { get; }

        public string Name { get; }

        public string Tooltip { get; }

        public string Tag { get; }
    }
}
