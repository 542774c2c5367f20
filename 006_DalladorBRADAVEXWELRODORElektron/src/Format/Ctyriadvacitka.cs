namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani.Format
{
    public sealed class Ctyriadvacitka : Apertura
    {
        /// <summary>
        /// Relies entirely on the Apertura parameterless constructor.
        /// </summary>
        public Ctyriadvacitka():base() 
        {
        }

    }
}
