/*
 * Chooses between evaluating a single event and evaluating all sessions.
 */
namespace fenlarix.shared.Entities
{
	public enum EvaluateType
	{
		SingleEvent,
		AllSessions
	}
}
