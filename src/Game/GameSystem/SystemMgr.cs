/*
 * Owns one instance of every game system. The program's start creates it before any view asks for
 * a system; it then forwards each scene change, each received message type and each frame to
 * every system, in the order they are created here.
 */
using System.Collections.Generic;
using Game.GameSystem;
using Game.GameSystem.SubSystem;
using Game.Scene;

/// <summary>
/// Instance returns whichever SystemMgr was constructed last, and null before the first
/// construction.
/// </summary>
public class SystemMgr
{
    private static SystemMgr instance;

    public static SystemMgr Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// The order of the Add calls in the constructor is the order every forwarder below walks.
    /// Every system sees each event only after the systems added before it have handled it.
    /// </summary>
    private List<GameSystemBase> systems = new List<GameSystemBase>();

    public ServerSystem ServerSystem;
    public MainGameSystem MainGameSystem;
    public LoginPanelSystem LoginPanelSystem;
    public LobbyMainSystem LobbyMainSystem;
    public GameAreaPanelSystem GameAreaPanelSystem;
    public BottomButtonPanelSystem BottomButtonPanelSystem;
    public SysButtonPanelSystem SysButtonPanelSystem;
    public TitlePanelSystem TitlePanelSystem;
    public UserInfoPanelSystem UserInfoPanelSystem;
    public BullPanelSystem BullPanelSystem;
    public GrandAwardPanelSystem GrandAwardPanelSystem;
    public RoomInfoPanelSystem RoomInfoPanelSystem;
    public HelpPanelSystem HelpPanelSystem;
    public SetPanelSystem SetPanelSystem;
    public PrizePanelSystem PrizePanelSystem;
    public AudioSystem AudioSystem;
    public BgmSystem BgmSystem;
    public EffectSystem EffectSystem;
    public AnimationSystem AnimationSystem;
    public WaitPanelSystem WaitPanelSystem;
    public TimerPanelSystem TimerPanelSystem;
    public TableBetPanelSystem TableBetPanelSystem;
    public BetPanelSystem BetPanelSystem;
    public BonusPanelSystem BonusPanelSystem;
    public GameShowPanelSystem GameShowPanelSystem;
    public GameResultPanelSystem GameResultPanelSystem;
    public GuidePanelSystem GuidePanelSystem;
    public HistoryPanelSystem HistoryPanelSystem;
    public LobbySocialSystem LobbySocialSystem;
    public SocialListSystem SocialListSystem;
    public SocialBossLoginSystem SocialBossLoginSystem;
    public SocialBossHomeWelcomeSystem SocialBossHomeWelcomeSystem;
    public SocialBossHomeComInfoSystem SocialBossHomeComInfoSystem;
    public SocialBossHomePlayerInfoSystem SocialBossHomePlayerInfoSystem;
    public SocialBossHomeApplyListSystem SocialBossHomeApplyListSystem;
    public SocialBossHomeHistorySystem SocialBossHomeHistorySystem;
    public SocialBossHomeSuccourSystem SocialBossHomeSuccourSystem;
    public SocialHomeWelcomeSystem SocialHomeWelcomeSystem;
    public SocialHomeTitleSystem SocialHomeTitleSystem;
    public SocialHomeComInfoSystem SocialHomeComInfoSystem;
    public SocialHomePlayerInfoSystem SocialHomePlayerInfoSystem;
    public SocialHomeDonateSystem SocialHomeDonateSystem;
    public SocialHomeQuitCompanySystem SocialHomeQuitCompanySystem;

    public SystemMgr()
    {
        // Instance is set before any system is created, so a system constructor that reads
        // SystemMgr.Instance finds this manager. The typed fields of systems created after it are
        // still null at that point.
        instance = this;

        ServerSystem = Add(new ServerSystem());
        MainGameSystem = Add(new MainGameSystem());
        LoginPanelSystem = Add(new LoginPanelSystem());
        LobbyMainSystem = Add(new LobbyMainSystem());
        GameAreaPanelSystem = Add(new GameAreaPanelSystem());
        BottomButtonPanelSystem = Add(new BottomButtonPanelSystem());
        SysButtonPanelSystem = Add(new SysButtonPanelSystem());
        TitlePanelSystem = Add(new TitlePanelSystem());
        UserInfoPanelSystem = Add(new UserInfoPanelSystem());
        BullPanelSystem = Add(new BullPanelSystem());
        GrandAwardPanelSystem = Add(new GrandAwardPanelSystem());
        RoomInfoPanelSystem = Add(new RoomInfoPanelSystem());
        HelpPanelSystem = Add(new HelpPanelSystem());
        SetPanelSystem = Add(new SetPanelSystem());
        PrizePanelSystem = Add(new PrizePanelSystem());
        AudioSystem = Add(new AudioSystem());
        BgmSystem = Add(new BgmSystem());
        EffectSystem = Add(new EffectSystem());
        AnimationSystem = Add(new AnimationSystem());
        WaitPanelSystem = Add(new WaitPanelSystem());
        TimerPanelSystem = Add(new TimerPanelSystem());
        TableBetPanelSystem = Add(new TableBetPanelSystem());
        BetPanelSystem = Add(new BetPanelSystem());
        BonusPanelSystem = Add(new BonusPanelSystem());
        // On a BET_TABLE_INFO_NOTICE_MSG with WithExtraInfo 1, this order has three effects in one
        // RecvData. GameShowPanelSystem ends a run still going and calls
        // GameResultPanelSystem.ShowResult first. GameResultPanelSystem, added next, then gets the
        // message itself. HistoryPanelSystem gets it after both.
        GameShowPanelSystem = Add(new GameShowPanelSystem());
        GameResultPanelSystem = Add(new GameResultPanelSystem());
        GuidePanelSystem = Add(new GuidePanelSystem());
        HistoryPanelSystem = Add(new HistoryPanelSystem());
        LobbySocialSystem = Add(new LobbySocialSystem());
        SocialListSystem = Add(new SocialListSystem());
        SocialBossLoginSystem = Add(new SocialBossLoginSystem());
        SocialBossHomeWelcomeSystem = Add(new SocialBossHomeWelcomeSystem());
        SocialBossHomeComInfoSystem = Add(new SocialBossHomeComInfoSystem());
        SocialBossHomePlayerInfoSystem = Add(new SocialBossHomePlayerInfoSystem());
        SocialBossHomeApplyListSystem = Add(new SocialBossHomeApplyListSystem());
        SocialBossHomeHistorySystem = Add(new SocialBossHomeHistorySystem());
        SocialBossHomeSuccourSystem = Add(new SocialBossHomeSuccourSystem());
        SocialHomeWelcomeSystem = Add(new SocialHomeWelcomeSystem());
        SocialHomeTitleSystem = Add(new SocialHomeTitleSystem());
        SocialHomeComInfoSystem = Add(new SocialHomeComInfoSystem());
        SocialHomePlayerInfoSystem = Add(new SocialHomePlayerInfoSystem());
        SocialHomeDonateSystem = Add(new SocialHomeDonateSystem());
        SocialHomeQuitCompanySystem = Add(new SocialHomeQuitCompanySystem());
    }

    /// <summary>
    /// Add returns its argument typed as T, so each constructor line registers a system and assigns
    /// its typed field in one expression.
    /// </summary>
    private T Add<T>(T system) where T : GameSystemBase
    {
        systems.Add(system);
        return system;
    }

    public void EnterScene(SceneManager sender)
    {
        // Each system gets every scene change and filters on sender.EnteringScene itself, as
        // GuidePanelSystem and GameShowPanelSystem do.
        foreach (GameSystemBase system in systems)
        {
            system.EnterScene(sender);
        }
    }

    public void LeaveScene(SceneManager sender)
    {
        // Systems check sender.LeavingScene the same way, which is where GuidePanelSystem drops
        // its Messenger listener.
        foreach (GameSystemBase system in systems)
        {
            system.LeaveScene(sender);
        }
    }

    /// <summary>
    /// Called by the network layer after it has stored the message in GameData.
    /// </summary>
    public void RecvData(byte cMsgType)
    {
        // Both GameNetMgr and LobbyNetMgr call this, so each system's handler sees the codes of
        // both servers. It has to ignore the ones its switch does not name.
        foreach (GameSystemBase system in systems)
        {
            system.RecvData(cMsgType);
        }
    }

    public void Update()
    {
        foreach (GameSystemBase system in systems)
        {
            // GameShowPanelSystem moves its pointer and hold timer only from this call, so its run
            // advances only while something calls Update every frame.
            system.Update();
        }
    }
}
