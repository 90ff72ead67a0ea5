/*
 * Drives the betting panel. UpdateShow copies GameData.Instance.BetPanelData into the bet labels,
 * win flags, odds, action buttons and chip toggles. The click handlers and the per-frame Update
 * only turn input into Messenger broadcasts and never change that data themselves. Mouse holds on
 * a bet button and held keys both end in BtnBetOnClick, which thins repeats with a timer and
 * counter shared by all bet buttons. The display reflects a bet only after some listener updates
 * BetPanelData and UpdateShow is called again.
 */
using UnityEngine;
using Game.Data;

/// <summary>
/// 下注面板。
/// </summary>
public class MainViewBetPanel : MonoBehaviour
{
    /// <summary>
    /// 下注消息。
    /// </summary>
    public const string MESSAGE_BET = "MainViewBetPanel.MessageBet";
    /// <summary>
    /// 取消下注消息。
    /// </summary>
    public const string MESSAGE_CANCEL_BET = "MainViewBetPanel.MessageCancelBet";
    /// <summary>
    /// 取消消息。
    /// </summary>
    public const string MESSAGE_CANCEL = "MainViewBetPanel.MessageCancel";
    /// <summary>
    /// 继续消息。
    /// </summary>
    public const string MESSAGE_CONTINUE = "MainViewBetPanel.MessageContinue";
    /// <summary>
    /// 自动消息。
    /// </summary>
    public const string MESSAGE_AUTO = "MainViewBetPanel.MessageAuto";
    /// <summary>
    /// 取消自动消息。
    /// </summary>
    public const string MESSAGE_CANCEL_AUTO = "MainViewBetPanel.MessageCancelAuto";
    /// <summary>
    /// 选择筹码消息。
    /// </summary>
    public const string MESSAGE_COIN = "MainViewBetPanel.MessageCoin";

    /// <summary>
    /// 下注分数Label数组。
    /// </summary>
    public UILabel[] LblBetA;
    /// <summary>
    /// UpdateShow writes the same bet amount into this array and LblBetA and only switches which of
    /// the two is visible, so both need at least BetGroupCount entries.
    /// </summary>
    public UILabel[] LblBetB;
    /// <summary>
    /// 押注图片数组。
    /// </summary>
    public UISprite[] SprBetWinFlags;
    /// <summary>
    /// 赔率Label数组。
    /// </summary>
    public UILabel[] LblPrizes;
    /// <summary>
    /// 下注按钮数组。
    /// </summary>
    public UIButton[] BtnBets;
    /// <summary>
    /// 取消下注按钮。
    /// </summary>
    public UIButton BtnCancel;
    /// <summary>
    /// 继续押注按钮。
    /// </summary>
    public UIButton BtnContinue;
    /// <summary>
    /// 自动按钮。
    /// </summary>
    public UIButton BtnAuto;
    /// <summary>
    /// 取消自动按钮。
    /// </summary>
    public UIButton BtnCancelAuto;
    /// <summary>
    /// 筹码选择框。
    /// </summary>
    public UIToggle[] ChkCoins;
    /// <summary>
    /// 筹码背景图片数组。
    /// </summary>
    public UISprite[] CoinBg;
    /// <summary>
    /// 筹码选中图片数组。
    /// </summary>
    public UISprite[] CoinCheck;

	/// <summary>
	/// Counts consecutive BetPanel bet calls that came within 0.1 s of each other; one counter is
	/// shared by every bet button and key.
	/// </summary>
	private int keyCount = 0;
	/// <summary>
	/// Time.time of the last bet call that got past the index check, used to tell a new press from
	/// a repeat.
	/// </summary>
	private float keyTimer = 0;

    /// <summary>
    /// Gates the input and message traces; the error logs for bad indices are written regardless.
    /// </summary>
    private bool debugEnable = false;

    /// <summary>
    /// 下注定时按键数组。
    /// </summary>
	private KeyCode[] betKeys = new KeyCode[]
	{
		KeyCode.Q, KeyCode.W, KeyCode.E, KeyCode.R,
		KeyCode.T, KeyCode.Y, KeyCode.U, KeyCode.I,
		KeyCode.Alpha3, KeyCode.Alpha2, KeyCode.Alpha1, KeyCode.Alpha4,
	};

    /// <summary>
    /// 更新显示。
    /// </summary>
    public void UpdateShow()
    {
        // Reads the shared data on every call, so it shows whatever the message listeners last
        // wrote.
        GameData gameData = GameData.Instance;
        BetPanelData betPanelData = gameData.BetPanelData;

        // 刷新下注按钮数据。
        for (int i = 0; i < (int)ConstValue.BetGroupCount; i++)
        {
            LblBetA[i].text = betPanelData.Bets[i].ToString();
            LblBetB[i].text = betPanelData.Bets[i].ToString();
            BtnBets[i].isEnabled = betPanelData.BetEnable[i];
            LblPrizes[i].text = betPanelData.Prizes[i].ToString();
            // The win flag picks what is visible: None shows only the B label, Hit shows the flag
            // sprite with the A label, and Win behaves like Hit only while BetWinFlagShow is true,
            // so flipping that field between calls swaps the two displays.
            if (betPanelData.BetWinFlag[i] == BetWinFlagType.None)
            {
                // 无下注赢分
                SprBetWinFlags[i].gameObject.SetActive(false);
                LblBetA[i].gameObject.SetActive(false);
                LblBetB[i].gameObject.SetActive(true);
            }
            else if (betPanelData.BetWinFlag[i] == BetWinFlagType.Hit)
            {
                // 本局赢分
                SprBetWinFlags[i].spriteName = "bet_hit";
                SprBetWinFlags[i].gameObject.SetActive(true);
                LblBetA[i].gameObject.SetActive(true);
                LblBetB[i].gameObject.SetActive(false);
            }
            else if (betPanelData.BetWinFlag[i] == BetWinFlagType.Win)
            {
                // 下注赢分
                SprBetWinFlags[i].spriteName = "bet_win";
                if (betPanelData.BetWinFlagShow == true)
                {
                    SprBetWinFlags[i].gameObject.SetActive(true);
                    LblBetA[i].gameObject.SetActive(true);
                    LblBetB[i].gameObject.SetActive(false);
                }
                else
                {
                    SprBetWinFlags[i].gameObject.SetActive(false);
                    LblBetA[i].gameObject.SetActive(false);
                    LblBetB[i].gameObject.SetActive(true);
                }
            }
        }

        // 刷新按钮数据。
        if (betPanelData.AutoBet == true)
        {
            // During auto betting only the cancel-auto button shows; the other buttons' enabled
            // states are set again once auto betting ends.
            BtnCancel.gameObject.SetActive(false);
            BtnContinue.gameObject.SetActive(false);
            BtnAuto.gameObject.SetActive(false);
            BtnCancelAuto.gameObject.SetActive(true);
        }
        else
        {
            BtnCancel.gameObject.SetActive(true);
            BtnContinue.gameObject.SetActive(true);
            BtnAuto.gameObject.SetActive(true);
            BtnCancelAuto.gameObject.SetActive(false);
            BtnCancel.isEnabled = betPanelData.CancelEnable;
            BtnContinue.isEnabled = betPanelData.ContinueEnable;
            BtnAuto.isEnabled = betPanelData.AutoEnable;
        }

        // 刷新筹码面板
        if (betPanelData.CoinSelected < (int)CoinSelectedType.Coin1 || betPanelData.CoinSelected > (int)CoinSelectedType.Coin3)
        {
            // An out-of-range selection is written back to the shared data as Coin3, so later
            // readers such as the UpArrow handler see a valid value; e.g. a CoinSelected of 0
            // becomes Coin3.
            betPanelData.CoinSelected = (int)CoinSelectedType.Coin3;
        }
        // Toggle i is checked only when CoinSelected equals i + 1; sprite names come from the
        // chip's base point, e.g. a BasePoint of 100 gives 100_0 for the background and 100_1 for
        // the check mark.
        for (int i = 0; i < 3; i++)
        {
            CoinBg[i].spriteName = betPanelData.BasePoint[i] + "_0";
            CoinCheck[i].spriteName = betPanelData.BasePoint[i] + "_1";
            if (i + 1 == betPanelData.CoinSelected)
            {
                ChkCoins[i].value = true;
            }
            else
            {
                ChkCoins[i].value = false;
            }
        }
    }

    /// <summary>
    /// 下注按钮按下事件处理。
    /// </summary>
    public void BtnBetOnClick(GameObject sender)
    {
        if (debugEnable == true)
        {
            DEBUG.Input("MainViewBetPanel.BtnBetOnClick, " + sender.name + ", currentTouchID:" + UICamera.currentTouchID + "(-1左键,-2右键)");
        }

        // While WaitBegin is set the press is dropped before the name is parsed or the repeat
        // counter changes.
        GameData gameData = GameData.Instance;

        // 等待游戏状态不接受消息。
        if (gameData.WaitBegin == true)
        {
            return;
        }

        // 下注按钮序号
        int iIndex = int.Parse(sender.name.Substring(7));
        // The slot index is the text after the seven-character BtnBet_ prefix that HandleMouse
        // also matches, e.g. BtnBet_11 gives 11; int.Parse throws on a non-numeric rest, and
        // values outside 0 to 11 are logged and ignored.
        if (iIndex < 0 || iIndex > 11)
        {
            DEBUG.Gui("OnBtnBet iIndex=" + iIndex + " error", LogType.Error);
            return;
        }

		// A call more than 0.1 s after the previous one resets the count and passes; faster calls
		// raise it, counts 1 to 4 are dropped, and count 5 passes and resets. A held button
		// therefore bets on calls 1, 6, 11 and so on.
		if (Time.time - keyTimer > 0.1f)
			keyCount = 0;
		else
			keyCount++;
		// Updated on every call, dropped or not, so the gap is measured between consecutive calls
		// rather than from the last accepted one.
		keyTimer = Time.time;
		if (keyCount > 0 && keyCount < 5)
			return;
		else
			keyCount = 0;

        // 发送押注消息。
        if (UICamera.currentTouchID == -1 || UICamera.currentTouchID == -100)
        {
            // Touch ID -1 or -100 places a bet on the slot; HandleMouse and HandleKey force the ID
            // to -1, so their calls always take this branch. Any ID other than these and -2 sends
            // nothing.
            SystemMgr.Instance.AudioSystem.PlayAuto(Game.GameSystem.SubSystem.AudioSystem.AudioType.A03);
            if (debugEnable == true)
            {
                DEBUG.GuiMessage(MESSAGE_BET + ", " + iIndex);
            }
            Messenger<int>.Broadcast(MESSAGE_BET, iIndex);
        }
        // 发送取消押注消息。
        else if (UICamera.currentTouchID == -2)
        {
            // 扣除押注分数。
            BetPanelData betPanelData = gameData.BetPanelData;
            // Touch ID -2 removes a bet, but only from a slot holding a positive amount, so such
            // presses on an empty slot make no sound and send nothing.
            if (betPanelData.Bets[iIndex] > 0)
            {
                SystemMgr.Instance.AudioSystem.PlayAuto(Game.GameSystem.SubSystem.AudioSystem.AudioType.GS003);
                if (debugEnable == true)
                {
                    DEBUG.GuiMessage("MESSAGE_CANCEL_BET, " + iIndex);
                }
                Messenger<int>.Broadcast(MESSAGE_CANCEL_BET, iIndex);
            }
        }
    }

    /// <summary>
    /// 取消按钮按下事件处理。
    /// </summary>
    public void BtnCancelOnClick()
    {
        if (debugEnable == true)
        {
            DEBUG.Input("MainViewBetPanel.BtnCancelOnClick");
        }

        // 等待游戏状态不接受消息。
        GameData gameData = GameData.Instance;
        if (gameData.WaitBegin == true)
        {
            return;
        }

        BetPanelData betPanelData = gameData.BetPanelData;
        // Cancel is sent only when something is staked; with TotalBet at zero the press does
        // nothing.
        if (betPanelData.TotalBet > 0)
        {
            if (debugEnable == true)
            {
                DEBUG.GuiMessage(MESSAGE_CANCEL);
            }
            Messenger.Broadcast(MESSAGE_CANCEL);
        }
    }

    /// <summary>
    /// 继续押注按钮按下事件处理。
    /// </summary>
    public void BtnContinueOnClick()
    {
        if (debugEnable == true)
        {
            DEBUG.Input("MainViewBetPanel.BtnContinueOnClick");
        }

        if (debugEnable == true)
        {
            DEBUG.GuiMessage(MESSAGE_CONTINUE);
        }
        // Unlike the bet and cancel handlers this broadcasts without checking WaitBegin; HandleKey
        // checks ContinueEnable before calling it.
        Messenger.Broadcast(MESSAGE_CONTINUE);
    }

    /// <summary>
    /// 自动下注按钮按下事件处理。
    /// </summary>
    public void BtnAutoOnClick()
    {
        if (debugEnable == true)
        {
            DEBUG.Input("MainViewBetPanel.OnBtnAuto");
        }

        if (debugEnable == true)
        {
            DEBUG.GuiMessage(MESSAGE_AUTO);
        }
        // Broadcasts unconditionally; HandleKey chooses between this and BtnCancelAutoOnClick from
        // AutoBet and AutoEnable.
        Messenger.Broadcast(MESSAGE_AUTO);
    }

    /// <summary>
    /// 取消自动下注按钮按下事件处理。
    /// </summary>
    public void BtnCancelAutoOnClick()
    {
        if (debugEnable == true)
        {
            DEBUG.Input("MainViewBetPanel.BtnCancelAutoOnClick");
        }
        if (debugEnable == true)
        {
            DEBUG.GuiMessage(MESSAGE_CANCEL_AUTO);
        }
        Messenger.Broadcast(MESSAGE_CANCEL_AUTO);
    }

    /// <summary>
    /// 选中的筹码变化事件处理。
    /// </summary>
    public void ChkCoinOnClick(GameObject sender)
    {
        if (debugEnable == true)
        {
            DEBUG.Input("MainViewBetPanel.ChkCoinOnClick, " + sender.name);
        }
        // Only ChkCoin_0 to ChkCoin_2 are accepted, mapped to Coin1 to Coin3; any other sender is
        // logged and nothing is sent. The toggles follow the choice only after a listener updates
        // CoinSelected and UpdateShow runs.
        int coinSelected = 0;
        if (sender.name == "ChkCoin_0")
        {
            coinSelected = (int)CoinSelectedType.Coin1;
        }
        else if (sender.name == "ChkCoin_1")
        {
            coinSelected = (int)CoinSelectedType.Coin2;
        }
        else if (sender.name == "ChkCoin_2")
        {
            coinSelected = (int)CoinSelectedType.Coin3;
        }
        else
        {
            DEBUG.Gui("OnChangeCoin, Error sender name:" + sender.name, LogType.Error);
            return;
        }

        if (debugEnable == true)
        {
            DEBUG.GuiMessage(MESSAGE_COIN + ", " + coinSelected);
        }
        Messenger<int>.Broadcast(MESSAGE_COIN, coinSelected);
    }

    /// <summary>
    /// 更新。
    /// </summary>
    void Update()
    {
        // 处理鼠标输入。
        HandleMouse();

        // 处理按键输入。
        HandleKey();
    }

    /// <summary>
    /// 处理按键输入。
    /// </summary>
    private void HandleKey()
    {
        // Runs every frame after HandleMouse; the arrow actions use GetKeyDown and fire once per
        // press, while the bet keys use GetKey and fire every frame they are held.
        GameData gameData = GameData.Instance;
        BetPanelData betPanelData = gameData.BetPanelData;

        // 自动下注按钮
        if (betPanelData.AutoBet == true)
        {
            // RightArrow stops auto betting while AutoBet is set, starts it when AutoEnable is
            // set, and otherwise does nothing.
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                BtnCancelAutoOnClick();
            }
        }
        else if (betPanelData.AutoEnable == true)
        {
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                BtnAutoOnClick();
            }
        }

        // 筹码箭头按钮
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            // UpArrow broadcasts the next chip directly rather than through ChkCoinOnClick,
            // wrapping past Coin3, e.g. Coin3 + 1 becomes Coin1.
            int value = betPanelData.CoinSelected + 1;
            if (value > (int)CoinSelectedType.Coin3)
            {
                value = (int)CoinSelectedType.Coin1;
            }
            Messenger<int>.Broadcast(MESSAGE_COIN, value);
        }

        // 取消按钮
        if (betPanelData.CancelEnable == true)
        {
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                BtnCancelOnClick();
            }
        }

        // 继续下注按钮
        if (betPanelData.ContinueEnable == true)
        {
            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                BtnContinueOnClick();
            }
        }



		// 定时按下下注按键
		for (int i = 0; i < (int)ConstValue.BetGroupCount; i++)
		{
			// Key i bets on slot i for the first BetGroupCount entries of betKeys; forcing the
			// touch ID to -1 makes it a placement, and BtnBetOnClick's repeat filter thins the
			// per-frame calls.
			if (Input.GetKey(betKeys[i]))
			{
				UICamera.currentTouchID = -1;
				BtnBetOnClick(BtnBets[i].gameObject);
			}
		}
    }

    /// <summary>
    /// 处理鼠标输入。
    /// </summary>
    private void HandleMouse()
    {
        // 按下下注按钮
        if (Input.GetMouseButton(0))
        {
            // While the left button is held, each frame casts a ray up to 100 units from the UI
            // camera through the mouse and bets on the slot whose collider is named BtnBet_ plus
            // its index.
            Ray ray = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 100))
            {
                for (int i = 0; i < (int)ConstValue.BetGroupCount; i++)
                {
                    if (hit.collider.name == "BtnBet_" + i)
                    {
                        UICamera.currentTouchID = -1;
                        BtnBetOnClick(BtnBets[i].gameObject);
                    }
                }
            }
        }
    }
}
