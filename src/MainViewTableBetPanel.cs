/*
 * Copies the table-wide bet total for each bet slot from GameData.Instance.TableBetPanelData into
 * one label per slot.
 */
using UnityEngine;
using Game.Data;

/// <summary>
/// 押注统计面板。
/// </summary>
public class MainViewTableBetPanel : MonoBehaviour
{
    /// <summary>
    /// 全部投注Label。
    /// </summary>
    public UILabel[] LblTableBets;

    private bool debugEnable = false;

    /// <summary>
    /// 更新显示。
    /// </summary>
    public void UpdateShow()
    {
        if (debugEnable == true)
        {
            DEBUG.Gui("MainViewTableBetPanel.UpdateShow");
        }

        GameData gameData = GameData.Instance;
        TableBetPanelData tableBetPanelData = gameData.TableBetPanelData;

        // 刷新分数统计。
        for (int i = 0; i < (int)ConstValue.BetGroupCount; i++)
        {
            // Both LblTableBets and TableBets must hold at least BetGroupCount entries.
            LblTableBets[i].text = tableBetPanelData.TableBets[i].ToString();
        }
    }
}
