namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani.Format
{
    public sealed class Osmerka : Apertura
    {
        /// <summary>
        /// Relies entirely on the Apertura parameterless constructor.
        /// </summary>
        public Osmerka() :base() { }
    }
}
