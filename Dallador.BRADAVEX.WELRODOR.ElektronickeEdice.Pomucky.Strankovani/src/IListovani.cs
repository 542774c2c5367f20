/*
 * Two-way stepping; Rozsah<T> implements it by shifting its whole range.
 */
namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani
{
    public interface IListovani<out T>
    {
        T Vpred();
        T Vzad();
    }
}
