namespace fenlarix.shared.BusinessLayer.Contracts
{
	/// <summary>
	/// Entities whose pictures or files are kept on disk by the RessourceManager.
	/// </summary>
	public interface IRessourcePersistence
	{
	}
}
