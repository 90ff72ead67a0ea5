namespace Game.Utility
{
    public class Topup
    {
        /// <summary>
        /// The money types a top-up is for: silver (bet money), gold (save money) and new coins.
        /// </summary>
        public enum Catalog
        {
            BetMoney = 1,
            SaveMoney = 2,
            GoldYuan = 9,
        }
    }
}
