using UnityEngine;
using Game.Data;

/// <summary>
/// 历史记录面板。
/// </summary>
public class MainViewHistoryPanel : MonoBehaviour
{
    /// <summary>
    /// 历史记录图片数组。
    /// </summary>
    public UISprite[] SprHistories;
    /// <summary>
    /// 历史记录次数Label数组。
    /// </summary>
    public UILabel[] LblHistoryNums;

    /// <summary>
    /// 房间类型图片。
    /// </summary>
    public UISprite SprRoomType;

    private bool debugEnable = false;

    /// <summary>
    /// 更新显示。
    /// </summary>
    public void UpdateShow()
    {
        if (debugEnable == true)
        {
            DEBUG.Gui("MainViewHistoryPanel.UpdateShow");
        }

        GameData gameData = GameData.Instance;
        HistoryPanelData historyPanelData = gameData.HistoryPanelData;

        for (int i = 0; i < (int)ConstValue.HistoryCount; i++)
        {
            SetHistorySprite(i, historyPanelData.Histories[i]);
        }

        // The sprite name is "room_type_" followed by RoomType, so each room type needs a matching
        // sprite.
        SprRoomType.spriteName = "room_type_" + historyPanelData.RoomType;
    }

    /// <summary>
    /// 设置历史记录。
    /// </summary>
    /// <param name="pos">历史记录位置。</param>
    /// <param name="historyValue">历史记录数据。</param>
    private void SetHistorySprite(int pos, int historyValue)
    {
        if (pos < 0 || pos > (int)ConstValue.HistoryCount-1)
        {
            DEBUG.Gui("历史记录图片位置[" + pos + "]错误！", LogType.Error);
            return;
        }

        // Values 0..18 are valid, and anything else keeps the old sprite and label.
        if (historyValue < 0 || historyValue > 18)
        {
            DEBUG.Gui("历史记录图片数据[" + historyValue + "]错误！", LogType.Error);
            return;
        }

        DEBUG.Gui("History" + pos + ":" + historyValue);
        // Values 0..9 have their own sprite. Values 10..18 show a background with the number historyValue -
        // 8, e.g. 10 shows "2" and 18 shows "10".
        if (historyValue >= 0 && historyValue <= 9)
        {
            SprHistories[pos].spriteName = "history_" + historyValue;
            LblHistoryNums[pos].text = string.Empty;
        }
        else
        {
            SprHistories[pos].spriteName = "history_bg";
            LblHistoryNums[pos].text = (historyValue - 8).ToString();
        }
    }
}
