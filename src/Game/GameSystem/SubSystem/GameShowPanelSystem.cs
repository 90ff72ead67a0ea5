namespace Game.GameSystem.SubSystem
{
    /// <summary>
    /// 游戏表现界面系统
    /// </summary>
    public class GameShowPanelSystem : GameSystemBase
    {
        public delegate void GameShowUpdateShowEventHandler();
        public event GameShowUpdateShowEventHandler OnGameShowUpdateShow;

        public void StartRun()
        {
            if (OnGameShowUpdateShow != null)
            {
                OnGameShowUpdateShow();
            }
        }
    }
}
