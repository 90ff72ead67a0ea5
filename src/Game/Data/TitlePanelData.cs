/*
 * Holds a title string with a fixed default value that callers may overwrite.
 */
namespace Game.Data
{
	public class TitlePanelData
	{
		public string Title = "金鲨银鲨" ;
	}
}
