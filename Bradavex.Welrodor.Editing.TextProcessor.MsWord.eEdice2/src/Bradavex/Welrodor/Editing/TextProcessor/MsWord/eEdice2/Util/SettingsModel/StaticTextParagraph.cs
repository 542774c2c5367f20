/*
 * One paragraph of a static text: its name is fixed at construction, and its list of runs starts
 * empty and is changed only through the list itself.
 */
using System.Collections.Generic;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel
{
    public class StaticTextParagraph
    {
        public StaticTextParagraph(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public List<StaticTextRun> Runs { get; } = new List<StaticTextRun>();
    }
}
