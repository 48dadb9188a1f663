/*
 * Three string constants naming prize cell kinds: card, general and title.
 */
namespace BridaFen.Pulse.Presentation.Views.Prize
{
	public class CellType
	{
		public const string CARD = "Card";

		public const string GENERAL = "General";

		public const string TITLE = "Title";
	}
}
