/*
 * Result of Agenda.GetCellType: Nothing where a session covers the slot, Cell otherwise.
 */
namespace fenlarix.shared.BusinessLayer.FatEntities
{
	public enum TableCellType
	{
		Nothing,
		Cell
	}
}
