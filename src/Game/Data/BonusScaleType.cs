namespace Game.Data
{
    /// <summary>
    /// The three parts of the bonus panel that scale in turn.
    /// </summary>
    public enum BonusScaleType
    {
        Word,
        Frame,
        Result,
    }
}
