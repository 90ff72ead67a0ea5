/*
 * Holds a nickname, a level and three money amounts, defaulting to null and zero.
 */
namespace Game.Data
{
	public class UserInfoPanelData
	{
		public string NickName;
		public int UserLevel;
		public int Money_FirstMoney;
		public int Money_SecondMoney;
		public int Money_GoldYuan;
	}
}
