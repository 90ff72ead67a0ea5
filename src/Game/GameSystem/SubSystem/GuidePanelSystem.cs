namespace Game.GameSystem.SubSystem
{
    /// <summary>
    /// 引导界面系统
    /// </summary>
    public class GuidePanelSystem : GameSystemBase
    {
        public delegate void GuideUpdateShowEventHandler();
        public event GuideUpdateShowEventHandler OnGuideUpdateShow;
    }
}
