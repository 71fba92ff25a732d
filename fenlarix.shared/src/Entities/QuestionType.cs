/*
 * Choice is set to 0 explicitly, while Range follows Text as 2.
 */
namespace fenlarix.shared.Entities
{
	public enum QuestionType
	{
		Text = 1,
		Range,
		Choice = 0
	}
}
