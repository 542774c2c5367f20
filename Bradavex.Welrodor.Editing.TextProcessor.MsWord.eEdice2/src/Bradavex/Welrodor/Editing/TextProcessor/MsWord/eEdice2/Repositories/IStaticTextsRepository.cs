/*
 * Disposable store that lists StaticText ids, fetches a StaticText by id, and saves.
 */
using System.Collections.Generic;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Repositories
{
    public interface IStaticTextsRepository : System.IDisposable
    {
        IEnumerable<string> GetTextIds();

        StaticText GetTextById(string textId);

        void Save();
    }
}
