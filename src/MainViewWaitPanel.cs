/*
 * Shows a waiting panel whose visibility, dot count and loading label come from
 * GameData.Instance.WaitPanelData. It slides the panel with a tween and broadcasts
 * MESSAGE_MOVE_FINISHED through Messenger when the tween finishes.
 */
using UnityEngine;

public class MainViewWaitPanel: MonoBehaviour
{
    public UISprite[] SprDots;
    public TweenPosition TweenPos;
    public UILabel LblLoading;

    public const string MESSAGE_MOVE_FINISHED = "MainViewWaitPanel.MESSAGE_MOVE_FINISHED";

    private bool debugEnable = false;

    void Awake()
    {
        EventDelegate.Add(TweenPos.onFinished, MoveFinished);
    }

    public void UpdateShow()
    {
        if (debugEnable)
            DEBUG.Gui("MainViewWaitPanel.UpdateShow");

        GameData data = GameData.Instance;
        Game.Data.WaitPanelData panelData = data.WaitPanelData;

        // self
        gameObject.SetActive(panelData.PanelShow);

        // Dots below DotNum are shown and the rest are hidden. For example, DotNum 2 shows dots 0
        // and 1, a value of 0 or less hides all of them, and 3 or more shows all three.
        for (int i = 0; i < 3; ++i)
        {
            if (i < panelData.DotNum)
            {
                SprDots[i].gameObject.SetActive(true);
            }
            else
            {
                SprDots[i].gameObject.SetActive(false);
            }
        }

        if (panelData.ShowLoading)
        {
            LblLoading.gameObject.SetActive(true);
        }
        else
        {
            LblLoading.gameObject.SetActive(false);
        }
    }

    public void Move(bool down)
    {
        if (debugEnable)
            DEBUG.Gui("MainViewWaitPanel.Move, " + down);

        // Plays the tween forward when down is true and in reverse otherwise.
        TweenPos.Play(down);
    }

    public void MoveFinished()
    {
        Messenger.Broadcast(MESSAGE_MOVE_FINISHED);
    }
}
