namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani
{
    /// <summary>
    /// Podporuje přístup do následující a předchozí instance
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IStranka<out T>
    {
        /// <summary>
        /// Returns the neighbouring page. The out variance lets an IStranka of a subclass be used
        /// as IStranka&lt;Stranka&gt;.
        /// </summary>
        T Nasledujici();
        T Predchozi();

        string Oznaceni { get; set; }
        CeleCislo Cislo { get; set; }
        byte NasobitelPosloupnosti { get; set; }
    }
}
