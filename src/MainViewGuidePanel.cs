/*
 * Shows one guide step from GameData.Instance.GuidePanelData and forwards the guide button as
 * MESSAGE_NEXT, leaving a listener to advance the step and call UpdateShow.
 */
using UnityEngine;
using Game.Data;

/// <summary>
/// 游戏引导面板。
/// </summary>
public class MainViewGuidePanel : MonoBehaviour
{
    /// <summary>
    /// 引导下一顿消息。
    /// </summary>
    public const string MESSAGE_NEXT = "MainViewGuidePanel.MessageNext";

    /// <summary>
    /// 各步骤提示图片游戏物体数组。
    /// </summary>
    public GameObject[] GoGuides;

    private bool debugEnable = false;

    /// <summary>
    /// 更新显示。
    /// </summary>
    public void UpdateShow()
    {
        if (debugEnable == true)
        {
            DEBUG.Gui("MainViewGuidePanel.UpdateShow");
        }

        GameData gameData = GameData.Instance;
        GuidePanelData guidePanelData = gameData.GuidePanelData;

        gameObject.SetActive(guidePanelData.PanelShow);
        for (int i = 0; i < (int)ConstValue.MaxGuideCount; i++)
        {
            // CurGuideIndex counts from 1, so step 1 shows GoGuides[0]; 0 or a value above
            // MaxGuideCount hides every step.
            if (i + 1 == guidePanelData.CurGuideIndex)
            {
                GoGuides[i].SetActive(true);
            }
            else
            {
                GoGuides[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// 引导按钮按下事件处理函数。
    /// </summary>
    public void BtnGuideOnClick()
    {
        if (debugEnable == true)
        {
            DEBUG.Input("MainViewGuidePanel.BtnGuideOnClick");
        }
        if (debugEnable == true)
        {
            DEBUG.GuiMessage(MESSAGE_NEXT);
        }
        Messenger.Broadcast(MESSAGE_NEXT);
    }
}
