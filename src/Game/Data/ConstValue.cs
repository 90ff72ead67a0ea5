namespace Game.Data
{
    /// <summary>
    /// Sizes of the table's fixed lists, as the panels and their data classes size them.
    /// </summary>
    public enum ConstValue
    {
        BetGroupCount = 12,
        HistoryCount = 10,
        ShowResultCount = 13,
        CellCount = 28,
        ShowCreatureCount = 10,
        MaxGuideCount = 5,
    }
}
