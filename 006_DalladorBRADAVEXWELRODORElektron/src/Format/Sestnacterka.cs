namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani.Format
{
    public sealed class Sestnacterka : Apertura
    {
        /// <summary>
        /// Relies entirely on the Apertura parameterless constructor.
        /// </summary>
        public Sestnacterka() :base() { }
    }
}
