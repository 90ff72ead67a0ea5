namespace Game.Data
{
    /// <summary>
    /// Values of BetPanelData.BetWinFlag: no marker, the area was hit by the result, or its win is
    /// shown.
    /// </summary>
    public static class BetWinFlagType
    {
        public const int None = 0;
        public const int Hit = 1;
        public const int Win = 2;
    }
}
