namespace fenlarix.shared.BusinessLayer.Contracts
{
	/// <summary>
	/// Entities that change often and are kept current by the update mechanism.
	/// </summary>
	public interface IFrequentChanging
	{
	}
}
