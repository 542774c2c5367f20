namespace Bradavex.Welrodor.Software.Updating.Abstractions
{
	/// <summary>
	/// Spouští kontrolu dostupnosti novější verze.
	/// </summary>
	public interface ISoftwareUpdateChecker
	{
		void Check();
	}
}
