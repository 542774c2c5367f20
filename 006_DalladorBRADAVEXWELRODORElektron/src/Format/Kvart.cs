namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani.Format
{
    public sealed class Kvart : Apertura
    {
        /// <summary>
        /// Relies entirely on the Apertura parameterless constructor.
        /// </summary>
        public Kvart() :base() { }
    }
}
