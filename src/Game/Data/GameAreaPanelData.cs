/*
 * Keeps four show flags in a fixed-size array, all false at creation.
 */
namespace Game.Data
{
	public class GameAreaPanelData
	{
		public bool[] BtnGamesShow = new bool[4];
	}
}
