/*
 * Shows the round's result icons, odds, win markers and score from
 * GameData.Instance.GameResultPanelData, laying the icons out in one or two centred rows by their
 * count. Move slides the panel with its TweenPosition, and MoveFinished reports the end of that
 * slide as MESSAGE_MOVE_FINISHED so a listener can wait for it.
 */
using UnityEngine;
using Game.Data;

/// <summary>
/// 游戏结果面板。
/// </summary>
public class MainViewGameResultPanel : MonoBehaviour
{
    /// <summary>
    /// 移动动画完成事件。
    /// </summary>
    public const string MESSAGE_MOVE_FINISHED = "MainViewGameResultPanel.MESSAGE_MOVE_FINISHED";

    /// <summary>
    /// 游戏结果图片数组。
    /// </summary>
    public UISprite[] SprResults;
    /// <summary>
    /// 游戏结果胜利提示图片数组。
    /// </summary>
    public UISprite[] SprWins;
    /// <summary>
    /// 赔率Label数组。
    /// </summary>
    public UILabel[] LblPrizes;
    /// <summary>
    /// 结果得分Label。
    /// </summary>
    public UILabel LblResultScore;
    /// <summary>
    /// 位移动画。
    /// </summary>
    public TweenPosition TweenPos;
    /// <summary>
    /// 游戏结果游戏物体。
    /// </summary>
    public GameObject GoResult;
    /// <summary>
    /// 游戏得分游戏物体。
    /// </summary>
    public GameObject GoScore;

    private bool debugEnable = false;

    /// <summary>
    /// Hooks MoveFinished to the tween once, so every completed Move produces a broadcast.
    /// </summary>
    void Awake()
    {
        EventDelegate.Add(TweenPos.onFinished, MoveFinished);
    }

    /// <summary>
    /// 更新显示。
    /// </summary>
    public void UpdateShow()
    {
        if (debugEnable == true)
        {
            DEBUG.Gui("MainViewGameResultPanel.UpdateShow");
        }

        GameData gameData = GameData.Instance;
        GameResultPanelData gameResultPanelData = gameData.GameResultPanelData;

        gameObject.SetActive(gameResultPanelData.PanelShow);
        // A hidden panel returns early, so its child objects keep their last state until it is
        // shown again.
        if (gameResultPanelData.PanelShow == false)
        {
            return;
        }

        if (gameResultPanelData.ResultShow == true)
        {
            GoResult.SetActive(true);
            SetResultIconPos(gameResultPanelData.IconCount);
            // Icons are positioned for IconCount, but only the first CurResult are shown, so
            // raising CurResult between calls reveals them in order; a prize of zero or less
            // leaves the odds label empty.
            for (int i = 0; i < (int)ConstValue.ShowResultCount; i++)
            {
                if (i < gameResultPanelData.IconCount && i < gameResultPanelData.CurResult)
                {
                    SprResults[i].gameObject.SetActive(true);
                    SprResults[i].spriteName = "result_" + gameResultPanelData.Results[i];
                    if (gameResultPanelData.Prizes[i] > 0)
                    {
                        LblPrizes[i].text = gameResultPanelData.Prizes[i].ToString();
                    }
                    else
                    {
                        LblPrizes[i].text = string.Empty;
                    }
                    if (gameResultPanelData.ResultsWin[i] == true)
                    {
                        SprWins[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        SprWins[i].gameObject.SetActive(false);
                    }
                }
                else
                {
                    SprResults[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            GoResult.SetActive(false);
        }

        if (gameResultPanelData.ScoreShow)
        {
            GoScore.SetActive(true);
            LblResultScore.text = gameResultPanelData.ResultScore.ToString();
        }
        else
        {
            GoScore.SetActive(false);
        }
    }

    /// <summary>
    /// 移动。
    /// </summary>
    /// <param name="down">方向。</param>
    public void Move(bool down)
    {
        if (debugEnable == true)
        {
            DEBUG.Gui("MainViewGameResultPanel.Move, " + down);
        }
        // down is the forward flag, so false plays the slide in reverse.
        TweenPos.Play(down);
    }

    /// <summary>
    /// 位移动画完成。
    /// </summary>
    public void MoveFinished()
    {
        Messenger.Broadcast(MESSAGE_MOVE_FINISHED);
    }

    /// <summary>
    /// 设置结果图片位置。
    /// </summary>
    /// <param name="iconNum">图片数量。</param>
    private void SetResultIconPos(int iconNum)
    {
        // Counts outside 1 to ShowResultCount are logged and the icon positions left as they were.
        if (iconNum < 1 || iconNum > (int)ConstValue.ShowResultCount)
        {
            DEBUG.Gui("SetResultIconPos, Error iconNum = " + iconNum, LogType.Error);
            return;
        }

        int interval = 120;
        // Up to six icons share one row at y = -15, spaced 120 apart and centred on x = 0: 3 icons
        // start at -120 + 60 - 60 = -120, giving -120, 0 and 120, and 4 start at -180.
        if (iconNum < 7)
        {
            int startY = -15;
            int startX = -interval * (iconNum / 2) + interval / 2;
            if (iconNum % 2 == 1)
            {
                startX -= interval / 2;
            }
            for (int i = 0; i < iconNum; i++)
            {
                SprResults[i].transform.localPosition = new Vector3(startX + interval * i, startY, 0);
            }
        }
        else
        {
            // Seven or more icons split into a top row at y = 40 holding the larger half and a
            // bottom row at y = -70, each centred the same way; e.g. 7 gives 4 on top and 3 below,
            // and exactly 13 narrows the spacing to 113.
            if (iconNum == 13)
            {
                interval = 113;
            }
            int icon1Num = iconNum / 2;
            if (iconNum % 2 == 1)
            {
                icon1Num += 1;
            }
            int icon2Num = iconNum - icon1Num;
            int top = 40;
            int bottom = -70;
            int start1X = -interval * (icon1Num / 2) + interval / 2;
            if (icon1Num % 2 == 1)
            {
                start1X -= interval / 2;
            }
            int start2X = -interval * (icon2Num / 2) + interval / 2;
            if (icon2Num % 2 == 1)
            {
                start2X -= interval / 2;
            }
            for (int i = 0; i < icon1Num; i++)
            {
                SprResults[i].transform.localPosition = new Vector3(start1X + interval * i, top, 0);
            }
            for (int i = 0; i < icon2Num; i++)
            {
                SprResults[icon1Num + i].transform.localPosition = new Vector3(start2X + interval * i, bottom, 0);
            }
        }
    }
}
