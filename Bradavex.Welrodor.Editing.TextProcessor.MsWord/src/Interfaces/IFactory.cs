/*
 * Covariant factory whose Create takes its arguments as an untyped object array.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces
{
    public interface IFactory<out T>
    {
        T Create(object[] param);        
    }
}
