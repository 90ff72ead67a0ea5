namespace Game.Data
{
    /// <summary>
    /// Graphics quality levels; Medium is GameConstants.GAME_SETTING_QUALITY.
    /// </summary>
    public enum QualityType
    {
        Medium = GameConstants.GAME_SETTING_QUALITY,
    }
}
