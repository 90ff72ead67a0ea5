namespace Game.GameSystem.SubSystem
{
    /// <summary>
    /// 奖励界面系统
    /// </summary>
    public class BonusPanelSystem : GameSystemBase
    {
        public delegate void BonusUpdateShowEventHandler();
        public event BonusUpdateShowEventHandler OnBonusUpdateShow;
        public delegate void BonusScaleEventHandler(int type, bool big);
        public event BonusScaleEventHandler OnBonusScale;
    }
}
