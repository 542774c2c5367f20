/*
 * Controls accept an update as an Action delegate.
 */
using System;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms
{
    public interface IUpdatableUserControl
    {
        void Update(Action action);
    }
}
