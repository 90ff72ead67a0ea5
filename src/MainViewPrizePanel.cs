/*
 * Shows or hides the prize notice with its countdown from GameData.Instance.PrizePanelData and
 * forwards the acknowledge button as MESSAGE_KNOWN without changing any data itself.
 */
using UnityEngine;
using Game.Data;

/// <summary>
/// 奖励面板。
/// </summary>
public class MainViewPrizePanel : MonoBehaviour
{
    /// <summary>
    /// 知道消息。
    /// </summary>
    public const string MESSAGE_KNOWN = "MainViewPrizePanel.MessageKnown";

    /// <summary>
    /// 倒计时Label。
    /// </summary>
    public UILabel LblTimer;

    private bool debugEnable = false;

    /// <summary>
    /// 更新显示。
    /// </summary>
    public void UpdateShow()
    {
        if (debugEnable == true)
        {
            DEBUG.Gui("MainViewPrizePanel.UpdateShow");
        }

        GameData gameData = GameData.Instance;
        PrizePanelData prizePanelData = gameData.PrizePanelData;

        // 刷新奖励面板显示
        if (prizePanelData.PanelShow == true)
        {
            gameObject.SetActive(true);
            // The timer label is only set here, so the shown count changes only when UpdateShow is
            // called again.
            LblTimer.text = prizePanelData.Timer.ToString();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 知道按钮按下处理事件。
    /// </summary>
    public void BtnKnownOnClick()
    {
        if (debugEnable == true)
        {
            DEBUG.Input("MainViewPrizePanel.BtnKnownOnClick");
        }
        if (debugEnable == true)
        {
            DEBUG.GuiMessage(MESSAGE_KNOWN);
        }
        Messenger.Broadcast(MESSAGE_KNOWN);
    }
}
