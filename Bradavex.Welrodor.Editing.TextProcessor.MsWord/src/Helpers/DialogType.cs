namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers
{
    /// <summary>
    /// Selects the kind of dialog shown to the user: informational, warning or error.
    /// </summary>
    public enum DialogType
    {
        Info,
        Warning,
        Error
    }
}
