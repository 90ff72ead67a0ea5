/*
 * Shows the bonus game from GameData.Instance.BonusPanelData. UpdateShow toggles the panel and its
 * three scaled parts (remaining-count word, result frame and bonus result) and fills the frame's
 * five slots, score and connecting line. Scale plays one of the three TweenScale animations
 * forward or in reverse. Each animation's finish comes back as MESSAGE_SCALE_FINISHED carrying its
 * BonusScaleType, so a listener can sequence the next step.
 */
using UnityEngine;
using Game.Data;

/// <summary>
/// 奖励游戏面板。
/// </summary>
public class MainViewBonusPanel : MonoBehaviour
{
    /// <summary>
    /// 缩放动画完成事件。
    /// </summary>
    public const string MESSAGE_SCALE_FINISHED = "MainViewBonusPanel.MESSAGE_SCALE_FINISHED";

    /// <summary>
    /// 奖励分数面板游戏物体。
    /// </summary>
    public GameObject GoBonusScore;
    /// <summary>
    /// 连线图片。
    /// </summary>
    public UISprite SprLine;
    /// <summary>
    /// 奖励图片数组。
    /// </summary>
    public GameObject[] GoBonusWin;
    /// <summary>
    /// 得分Label。
    /// </summary>
    public UILabel LblWinScore;
    /// <summary>
    /// 奖励分数Label。
    /// </summary>
    public UILabel LblBonusScore;
    /// <summary>
    /// 奖励图片数组。
    /// </summary>
    public UISprite[] SprSlots;
    /// <summary>
    /// 奖励剩余次数缩放动画。
    /// </summary>
    public TweenScale ScaleWord;
    /// <summary>
    /// 得分奖励分数缩放动画。
    /// </summary>
    public TweenScale ScaleFrame;
    /// <summary>
    /// 得分奖励分数缩放动画。
    /// </summary>
    public TweenScale ScaleResult;

    private bool debugEnable = false;

    /// <summary>
    /// Registers the three finish callbacks once, before any Scale call can play the tweens.
    /// </summary>
    void Awake()
    {
        EventDelegate.Add(ScaleWord.onFinished, WordScaleFinish);
        EventDelegate.Add(ScaleFrame.onFinished, FrameScaleFinished);
        EventDelegate.Add(ScaleResult.onFinished, ResultScaleFinished);
    }

    /// <summary>
    /// 每列图片的左边坐标数组
    /// </summary>
    private int[] cellLeft = new int[] { -279, -167, -54, 59 };
    /// <summary>
    /// 线长度数组
    /// </summary>
    private int[] lineWidth = new int[] { 220, 336, 446, 560 };

    /// <summary>
    /// 更新显示。
    /// </summary>
    public void UpdateShow()
    {
        if (debugEnable == true)
        {
            DEBUG.Gui("MainViewBonusPanel.UpdateShow");
        }

        // Hiding the panel through PanelShow does not stop the child parts below from being
        // updated, so they are already set when it reappears.
        GameData gameData = GameData.Instance;
        BonusPanelData bonusPanelData = gameData.BonusPanelData;

        // 刷新奖励游戏显示
        gameObject.SetActive(bonusPanelData.PanelShow);
        if (bonusPanelData.WordShow)
        {
            ScaleWord.gameObject.SetActive(true);
        }
        else
        {
            ScaleWord.gameObject.SetActive(false);
        }

        // 刷新结果显示
        if (bonusPanelData.FrameShow)
        {
            ScaleFrame.gameObject.SetActive(true);

            // 显示线
            SprLine.gameObject.SetActive(bonusPanelData.LineShow);
            if (bonusPanelData.LineShow == true)
            {
                // The line starts at column LineStart (0 to 3) and spans LineNum (2 to 5) cells,
                // centred at that column's left edge plus half the width; e.g. LineStart 1 with
                // LineNum 3 gives width 336 and x = -167 + 168 = 1. Out-of-range values are logged
                // and the previous geometry is kept.
                if (bonusPanelData.LineStart >= 0 && bonusPanelData.LineStart <= 3 && bonusPanelData.LineNum >= 2 && bonusPanelData.LineNum <= 5)
                {
                    SprLine.transform.localPosition = new Vector3(cellLeft[bonusPanelData.LineStart] + lineWidth[bonusPanelData.LineNum - 2] / 2, 0);
                    SprLine.width = lineWidth[bonusPanelData.LineNum - 2];
                }
                else
                {
                    DEBUG.Gui("LineStart=" + bonusPanelData.LineStart + ", LineNum=" + bonusPanelData.LineNum, LogType.Error);
                }
            }

            // Each of the five slots gets its sprite from its item type and frame state, and its
            // win marker from BonusWinShow.
            for (int i = 0; i < 5; i++)
            {
                // 显示奖励图片
                SetSlotImage(i, bonusPanelData.ItemsType[i], bonusPanelData.ItemsFrame[i]);
                GoBonusWin[i].SetActive(bonusPanelData.BonusWinShow[i]);
            }

            // 显示得分
            LblWinScore.text = bonusPanelData.WinScore.ToString();
        }
        else
        {
            ScaleFrame.gameObject.SetActive(false);
        }

        // 刷新结果显示
        if (bonusPanelData.ResultShow)
        {
            ScaleResult.gameObject.SetActive(true);
            // 显示奖励分
            LblBonusScore.text = bonusPanelData.BonusScore.ToString();
        }
        else
        {
            ScaleResult.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 缩放。
    /// </summary>
    /// <param name="type">缩放类型。</param>
    /// <param name="big">是否放大。</param>
    public void Scale(int type, bool big)
    {
        if (debugEnable == true)
        {
            DEBUG.Gui("MainViewBonusPanel.Scale, " + big);
        }

        // type picks the tween by BonusScaleType; big is passed to Play as the forward flag, so
        // false plays it in reverse. Unknown types do nothing.
        if (type == (int)BonusScaleType.Word)
        {
            ScaleWord.Play(big);
        }
        else if (type == (int)BonusScaleType.Frame)
        {
            ScaleFrame.Play(big);
        }
        else if (type == (int)BonusScaleType.Result)
        {
            ScaleResult.Play(big);
        }
    }

    /// <summary>
    /// 奖励剩余次数物体缩放完成。
    /// </summary>
    public void WordScaleFinish()
    {
        if (debugEnable == true)
        {
            DEBUG.Gui("MainViewBonusPanel.WordScaleFinish");
        }
        Messenger<int>.Broadcast(MESSAGE_SCALE_FINISHED, (int)BonusScaleType.Word);
    }

    /// <summary>
    /// 奖励结果物体缩放完成。
    /// </summary>
    public void FrameScaleFinished()
    {
        if (debugEnable == true)
        {
            DEBUG.Gui("MainViewBonusPanel.ScaleFinished");
        }
        Messenger<int>.Broadcast(MESSAGE_SCALE_FINISHED, (int)BonusScaleType.Frame);
    }

    /// <summary>
    /// 结果分数物体缩放完成。
    /// </summary>
    public void ResultScaleFinished()
    {
        if (debugEnable == true)
        {
            DEBUG.Gui("MainViewBonusPanel.ResultScaleFinished");
        }
        Messenger<int>.Broadcast(MESSAGE_SCALE_FINISHED, (int)BonusScaleType.Result);
    }

    /// <summary>
    /// 设置奖励图片。
    /// </summary>
    /// <param name="idx">图片位置。</param>
    /// <param name="type">图片类型。</param>
    /// <param name="status">图片状态。</param>
    private void SetSlotImage(int idx, int type, int status)
    {
        // An invalid index, type or status is logged and the sprite left unchanged. Types 0 to 3
        // share one pattern that includes the type, and 4 and 5 each have their own; e.g. type 2
        // with status 1 gives normal_2_1, and type 4 with status 0 gives joker_0.
        if (idx < 0 || idx > 4)
        {
            DEBUG.Gui("SetSlotImage, Error idx=" + idx, LogType.Error);
            return;
        }
        if (type < 0 || type > 5)
        {
            DEBUG.Gui("SetSlotImage, Error type=" + type, LogType.Error);
            return;
        }
        if (status < 0 || status > 2)
        {
            DEBUG.Gui("SetSlotImage, Error status=" + status, LogType.Error);
            return;
        }

        string spriteName = string.Empty;
        if (type < 4)
        {
            spriteName = "normal_" + type + "_" + status;
        }
        else if (type == 4)
        {
            spriteName = "joker_" + status;
        }
        else if (type == 5)
        {
            spriteName = "special_" + status;
        }

        SprSlots[idx].spriteName = spriteName;
        // Logged on every call, whatever debugEnable says.
        DEBUG.Gui("slots[" + idx + "]=" + spriteName);
    }
}
