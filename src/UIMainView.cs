/*
 * Connects the panel systems under SystemMgr.Instance to the panel components of the main screen.
 * When the view appears, it subscribes one private handler to each system event, and it removes
 * the same handlers when it is about to disappear. Each handler checks that its panel field is
 * assigned and then forwards the call, mostly to UpdateShow, where the panel reads its own data
 * from GameData. Only the set handler and the timer tip handler do more than forward: the first
 * toggles its panel's active state, and the second filters tips by game state.
 */
using UnityEngine;

public class UIMainView : BaseUI 
{	
	#region	Panels

	/// <summary>
	/// Panel references are assigned outside this code and may be left unset; every handler below
	/// skips its call when its panel is null.
	/// </summary>
	public MainViewBetPanel BetPanel;
    public MainViewBonusPanel BonusPanel;
    public MainViewPrizePanel PrizePanel;

	public MainViewGameShowPanel GameShowPanel;
    public MainViewGuidePanel GuidePanel;
    public MainViewGameResultPanel GameResultPanel;
    public MainViewHelpPanel HelpPanel;
    public MainViewHistoryPanel HistoryPanel;
    public MainViewSetPanel SetPanel;

    public MainViewBullPanel BullPanel;
    public MainViewSysButtonPanel SysButtonPanel;
    public MainViewTableBetPanel TableBetPanel;
    public MainViewTimerPanel TimerPanel;
    public MainViewTitlePanel TitlePanel;

    public MainViewUserInfoPanel UserInfoPanel;
	public MainViewWaitPanel WaitPanel;
	#endregion

	/// <summary>
	/// Returns the fixed identifier this view reports to BaseUI.
	/// </summary>
	public override ushort GetID()
	{
		return 4097;
	}

	/// <summary>
	/// Every event subscribed here must be removed in ViewWillDisappear. A C# event keeps each +=
	/// as a separate entry, so a subscription left unremoved would keep firing while the view is
	/// gone, and another appearance would add a duplicate that runs the handler twice.
	/// </summary>
	protected override void ViewDidAppear()
	{
        SystemMgr.Instance.BetPanelSystem.OnBetUpdateShow += OnBetUpdateShow;
        SystemMgr.Instance.BonusPanelSystem.OnBonusUpdateShow += OnBonusUpdateShow;
        SystemMgr.Instance.BonusPanelSystem.OnBonusScale += OnBonusScale;
        SystemMgr.Instance.PrizePanelSystem.OnPrizeUpdateShow += OnPrizeUpdateShow;

        SystemMgr.Instance.GameShowPanelSystem.OnGameShowUpdateShow += OnGameShowUpdateShow;
        SystemMgr.Instance.GuidePanelSystem.OnGuideUpdateShow += OnGuideUpdateShow;
        SystemMgr.Instance.GameResultPanelSystem.OnGameResultUpdateShow += OnGameResultUpdateShow;
        SystemMgr.Instance.GameResultPanelSystem.OnGameResultMove += OnGameResultMove;
        SystemMgr.Instance.HelpPanelSystem.OnHelpUpdateShow += OnHelpUpdateShow;
        SystemMgr.Instance.HistoryPanelSystem.OnHistoryUpdateShow += OnHistoryUpdateShow;
        SystemMgr.Instance.SetPanelSystem.OnSetUpdateShow += OnSetUpdateShow;
        SystemMgr.Instance.SetPanelSystem.OnSetTimer += OnSetTimer;

        SystemMgr.Instance.BullPanelSystem.OnBullUpdateShow += OnBullUpdateShow;
        SystemMgr.Instance.SysButtonPanelSystem.OnSysButtonUpdateShow += OnSysButtonUpdateShow;
        SystemMgr.Instance.TableBetPanelSystem.OnTableBetUpdateShow += OnTableBetUpdateShow;
        SystemMgr.Instance.TimerPanelSystem.OnTimerUpdateShow += OnTimerUpdateShow;
        SystemMgr.Instance.TimerPanelSystem.OnTimerTipMove += OnTimerTipMove;
        
        SystemMgr.Instance.TitlePanelSystem.OnTitleUpdateShow += OnTitleUpdateShow;

        SystemMgr.Instance.UserInfoPanelSystem.OnUserInfoUpdateShow += OnUserInfoUpdateShow;
        SystemMgr.Instance.WaitPanelSystem.OnWaitUpdateShow += OnWaitUpdateShow;
        SystemMgr.Instance.WaitPanelSystem.OnWaitMove += OnWaitMove;
	}

	/// <summary>
	/// Mirrors ViewDidAppear entry for entry; any handler left out here stays attached to its
	/// system after the view disappears.
	/// </summary>
	protected override void ViewWillDisappear()
	{
        SystemMgr.Instance.BetPanelSystem.OnBetUpdateShow -= OnBetUpdateShow;
        SystemMgr.Instance.BonusPanelSystem.OnBonusUpdateShow -= OnBonusUpdateShow;
        SystemMgr.Instance.BonusPanelSystem.OnBonusScale -= OnBonusScale;
        SystemMgr.Instance.PrizePanelSystem.OnPrizeUpdateShow -= OnPrizeUpdateShow;

        SystemMgr.Instance.GameShowPanelSystem.OnGameShowUpdateShow -= OnGameShowUpdateShow;
        SystemMgr.Instance.GuidePanelSystem.OnGuideUpdateShow -= OnGuideUpdateShow;
        SystemMgr.Instance.GameResultPanelSystem.OnGameResultUpdateShow -= OnGameResultUpdateShow;
        SystemMgr.Instance.GameResultPanelSystem.OnGameResultMove -= OnGameResultMove;
        SystemMgr.Instance.HelpPanelSystem.OnHelpUpdateShow -= OnHelpUpdateShow;
        SystemMgr.Instance.HistoryPanelSystem.OnHistoryUpdateShow -= OnHistoryUpdateShow;
        SystemMgr.Instance.SetPanelSystem.OnSetUpdateShow -= OnSetUpdateShow;
        SystemMgr.Instance.SetPanelSystem.OnSetTimer -= OnSetTimer;

        SystemMgr.Instance.BullPanelSystem.OnBullUpdateShow -= OnBullUpdateShow;
        SystemMgr.Instance.SysButtonPanelSystem.OnSysButtonUpdateShow -= OnSysButtonUpdateShow;
        SystemMgr.Instance.TableBetPanelSystem.OnTableBetUpdateShow -= OnTableBetUpdateShow;
        SystemMgr.Instance.TimerPanelSystem.OnTimerUpdateShow -= OnTimerUpdateShow;
        SystemMgr.Instance.TimerPanelSystem.OnTimerTipMove -= OnTimerTipMove;

        SystemMgr.Instance.TitlePanelSystem.OnTitleUpdateShow -= OnTitleUpdateShow;

        SystemMgr.Instance.UserInfoPanelSystem.OnUserInfoUpdateShow -= OnUserInfoUpdateShow;
        SystemMgr.Instance.WaitPanelSystem.OnWaitUpdateShow -= OnWaitUpdateShow;
        SystemMgr.Instance.WaitPanelSystem.OnWaitMove -= OnWaitMove;
    }

    private void OnBetUpdateShow()
    {
        if (BetPanel != null)
        {
            BetPanel.UpdateShow();
        }
    }

    private void OnBonusUpdateShow()
    {
        if (BonusPanel != null)
        {
            BonusPanel.UpdateShow();
        }
    }

    /// <summary>
    /// Passes the bonus type and size flag to the bonus panel unchanged.
    /// </summary>
    private void OnBonusScale(int type, bool big)
    {
        if (BonusPanel != null)
        {
            BonusPanel.Scale(type, big);
        }
    }

    private void OnPrizeUpdateShow()
    {
        if (PrizePanel != null)
        {
            PrizePanel.UpdateShow();
        }
    }

    private void OnGameShowUpdateShow()
    {
        if (GameShowPanel != null)
        {
            GameShowPanel.UpdateShow();
        }
    }

    private void OnGuideUpdateShow()
    {
        if (GuidePanel != null)
        {
            GuidePanel.UpdateShow();
        }
    }

    private void OnGameResultUpdateShow()
    {
        if (GameResultPanel != null)
        {
            GameResultPanel.UpdateShow();
        }
    }

    /// <summary>
    /// down selects the direction of the result panel's slide.
    /// </summary>
    private void OnGameResultMove(bool down)
    {
        if (GameResultPanel != null)
        {
            GameResultPanel.Move(down);
        }
    }

    private void OnHelpUpdateShow()
    {
        if (HelpPanel != null)
        {
            HelpPanel.UpdateShow();
        }
    }

    private void OnHistoryUpdateShow()
    {
        if (HistoryPanel != null)
        {
            HistoryPanel.UpdateShow();
        }
    }

    /// <summary>
    /// The panel is activated or deactivated from SetPanelData.PanelShow before UpdateShow, so the
    /// refresh runs on the panel in its new state.
    /// </summary>
    private void OnSetUpdateShow()
    {
        if (SetPanel != null)
        {
            GameData data = GameData.Instance;
            SetPanel.gameObject.SetActive(data.SetPanelData.PanelShow);
            SetPanel.UpdateShow();
        }
    }

    /// <summary>
    /// Forwards the set panel system's timer event to the panel's Timer method.
    /// </summary>
    private void OnSetTimer()
    {
        if (SetPanel != null)
        {
            SetPanel.Timer();
        }
    }

    private void OnBullUpdateShow()
    {
        if (BullPanel != null)
        {
            BullPanel.UpdateShow();
        }
    }

    private void OnSysButtonUpdateShow()
    {
        if (SysButtonPanel != null)
        {
            SysButtonPanel.UpdateShow();
        }
    }

    private void OnTableBetUpdateShow()
    {
        if (TableBetPanel != null)
        {
            TableBetPanel.UpdateShow();
        }
    }

    private void OnTimerUpdateShow()
    {
        if (TimerPanel != null)
        {
            TimerPanel.UpdateShow();
        }
    }

    /// <summary>
    /// Type 2, the game tip, always reaches the timer panel. Any other type, including the bet tip
    /// 1, is passed only when StartGameInfo.HelpUserNum is 0. For example, type 1 with HelpUserNum
    /// 3 plays no tip, while type 2 with the same value does.
    /// </summary>
    private void OnTimerTipMove(int type)
    {
        if (TimerPanel != null)
        {
            GameData data = GameData.Instance;
            if (type == 2 || data.StartGameInfo.HelpUserNum == 0)
            {
                TimerPanel.TipMove(type);
            }
        }
    }

    private void OnTitleUpdateShow()
    {
        if (TitlePanel != null)
        {
            TitlePanel.UpdateShow();
        }
    }

    private void OnUserInfoUpdateShow()
    {
        if (UserInfoPanel != null)
        {
            UserInfoPanel.UpdateShow();
        }
    }

    /// <summary>
    /// The wait panel may deactivate its own GameObject inside UpdateShow, but later calls still
    /// reach it through this direct reference, so it can show itself again.
    /// </summary>
    private void OnWaitUpdateShow()
    {
        if (WaitPanel != null)
        {
            WaitPanel.UpdateShow();
        }
    }

    /// <summary>
    /// After this slide ends, the wait panel broadcasts MESSAGE_MOVE_FINISHED for listeners
    /// elsewhere.
    /// </summary>
    private void OnWaitMove(bool down)
    {
        if (WaitPanel != null)
        {
            WaitPanel.Move(down);
        }
    }
}
