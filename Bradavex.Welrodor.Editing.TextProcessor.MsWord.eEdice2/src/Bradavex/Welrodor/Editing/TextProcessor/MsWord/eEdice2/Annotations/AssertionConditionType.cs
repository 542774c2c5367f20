/*
 * Four condition kinds: true, false, null and not null.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Annotations
{
    public enum AssertionConditionType
    {
        IS_TRUE,
        IS_FALSE,
        IS_NULL,
        IS_NOT_NULL
    }
}
