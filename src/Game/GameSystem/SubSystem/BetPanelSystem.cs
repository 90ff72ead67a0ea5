namespace Game.GameSystem.SubSystem
{
    /// <summary>
    /// 下注界面系统
    /// </summary>
    public class BetPanelSystem : GameSystemBase
    {
        public delegate void BetUpdateShowEventHandler();
        public event BetUpdateShowEventHandler OnBetUpdateShow;

        public void UpdateButtons()
        {
            if (OnBetUpdateShow != null)
            {
                OnBetUpdateShow();
            }
        }
    }
}
