/*
 * Shows a room's money limit and its minimum and maximum chip values, passed to UpdateData as
 * ready-made strings.
 */
using UnityEngine;

public class MainViewRoomInfoPanel : MonoBehaviour {

    public UILabel MoneyLimit;
    public UILabel MinChip;
    public UILabel MaxChip;

    public void UpdateData(string money, string minChip, string maxChip) {
        MoneyLimit.text = money;
        MinChip.text = minChip;
        MaxChip.text = maxChip;
    }
}
