namespace Game.Data
{
    /// <summary>
    /// The chip chosen, counted from 1 as BetPanelData.CoinSelected.
    /// </summary>
    public enum CoinSelectedType
    {
        Coin1 = 1,
        Coin2 = 2,
        Coin3 = 3,
    }
}
