namespace Game.GameSystem.SubSystem
{
    /// <summary>
    /// 历史界面系统
    /// </summary>
    public class HistoryPanelSystem : GameSystemBase
    {
        public delegate void HistoryUpdateShowEventHandler();
        public event HistoryUpdateShowEventHandler OnHistoryUpdateShow;
    }
}
