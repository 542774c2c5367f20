namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani.Format
{
    public sealed class Dvaatricittka : Apertura
    {
        /// <summary>
        /// Relies entirely on the Apertura parameterless constructor.
        /// </summary>
        public Dvaatricittka() : base() { }
    }
}
