/*
 * Updates the board overlay from GameData.Instance.GameShowPanelData: the five-joker prize label,
 * up to six selection markers moved onto board cells, and a highlight layer of cell frames,
 * background and creature sprites.
 */
using UnityEngine;
using Game.Data;

/// <summary>
/// 游戏提示面板。
/// </summary>
public class MainViewGameShowPanel : MonoBehaviour
{
    /// <summary>
    /// 已选择格子图片数组。
    /// </summary>
    public Transform[] TraCellsSelected;
    /// <summary>
    /// 奖金Label。
    /// </summary>
    public UILabel LblBonusPrize;
    /// <summary>
    /// 高亮背景图片。
    /// </summary>
    public UISprite SprLightBg;
    /// <summary>
    /// 高亮生物图片数组。
    /// </summary>
    public UISprite[] SprLightCreatures;
    /// <summary>
    /// 高亮边框图片数组。
    /// </summary>
    public UISprite[] SprLightFrames;

    private bool debugEnable = false;

    /// <summary>
    /// 每个格子的位置。
    /// </summary>
    private Vector3[] cellsPosition = new Vector3[]
    {
        new Vector3(-164, 251, 0),
        new Vector3(-76, 251, 0),
        new Vector3(12, 251, 0),
        new Vector3(100, 251, 0),
        new Vector3(188, 251, 0),

        new Vector3(188, 191, 0),
        new Vector3(188, 131, 0),
        new Vector3(188, 71, 0),
        new Vector3(188, 11, 0),
        new Vector3(188, -49, 0),

        new Vector3(188, -110, 0),
        new Vector3(100, -110, 0),
        new Vector3(12, -110, 0),
        new Vector3(-76, -110, 0),
        new Vector3(-164, -110, 0),

        new Vector3(-252, -110, 0),
        new Vector3(-340, -110, 0),
        new Vector3(-428, -110, 0),
        new Vector3(-517, -110, 0),

        new Vector3(-517, -49, 0),
        new Vector3(-517, 11, 0),
        new Vector3(-517, 71, 0),
        new Vector3(-517, 131, 0),
        new Vector3(-517, 191, 0),

        new Vector3(-517, 251, 0),
        new Vector3(-428, 251, 0),
        new Vector3(-340, 251, 0),
        new Vector3(-252, 251, 0),
    };

    /// <summary>
    /// 更新显示。
    /// </summary>
    public void UpdateShow()
    {
        if (debugEnable == true)
        {
            DEBUG.Gui("MainViewGameShowPanel.UpdateShow");
        }

        GameData gameData = GameData.Instance;
        GameShowPanelData gameShowPanelData = gameData.GameShowPanelData;

        LblBonusPrize.text = gameShowPanelData.FiveJokerPrize.ToString();
        // A marker whose show flag is false is hidden without being moved.
        for (int i = 0; i < 6; i++)
        {
            if (gameShowPanelData.CellsSelectedShow[i] == true)
            {
                TraCellsSelected[i].gameObject.SetActive(true);
                // CellsSelectedIndex indexes cellsPosition, whose 28 entries trace the board edge
                // clockwise from (-164, 251) on the top row around to (-252, 251) beside it, so
                // each index must be 0 to 27.
                TraCellsSelected[i].localPosition = cellsPosition[gameShowPanelData.CellsSelectedIndex[i]];
            }
            else
            {
                TraCellsSelected[i].gameObject.SetActive(false);
            }
        }

        if (gameShowPanelData.LightBgShow == true)
        {
            for (int i = 0; i < (int)ConstValue.CellCount; i++)
            {
                // LightFrameShow switches all CellCount frames together; no single frame is lit on
                // its own.
                if (gameShowPanelData.LightFrameShow == true)
                {
                    SprLightFrames[i].gameObject.SetActive(true);
                }
                else
                {
                    SprLightFrames[i].gameObject.SetActive(false);
                }
            }
            SprLightBg.gameObject.SetActive(true);
            for (int i = 0; i < (int)ConstValue.ShowCreatureCount; i++)
            {
                // A negative creature value hides that sprite; otherwise the value picks the
                // sprite, e.g. 3 gives creature_3.
                if (gameShowPanelData.LightCreature[i] < 0)
                {
                    SprLightCreatures[i].gameObject.SetActive(false);
                }
                else
                {
                    SprLightCreatures[i].gameObject.SetActive(true);
                    SprLightCreatures[i].spriteName = "creature_" + gameShowPanelData.LightCreature[i];
                }
            }
        }
        else
        {
            // Without the background, frames and background are hidden, but the creature sprites
            // keep their last state.
            for (int i = 0; i < (int)ConstValue.CellCount; i++)
            {
                SprLightFrames[i].gameObject.SetActive(false);
            }
            SprLightBg.gameObject.SetActive(false);
        }
    }
}
