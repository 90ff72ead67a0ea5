namespace Game.GameSystem.SubSystem
{
    /// <summary>
    /// 游戏结果界面系统
    /// </summary>
    public class GameResultPanelSystem : GameSystemBase
    {
        public delegate void GameResultUpdateShowEventHandler();
        public event GameResultUpdateShowEventHandler OnGameResultUpdateShow;
        public delegate void GameResultMoveEventHandler(bool down);
        public event GameResultMoveEventHandler OnGameResultMove;
    }
}
