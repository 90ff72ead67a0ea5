/*
 * Drives a countdown widget from GameData.Instance.TimerPanelData and plays two slide-in tips.
 * UpdateShow reads the shared panel data and, by TimerMode, shows a rotating radar sprite, a
 * numeric label, or a row of three sprites that each have a normal and a large version, hiding the
 * other displays. TipMove dispatches to BetMove or GameMove, which show a sprite and replay its
 * position tween; the onFinished callbacks registered in Awake hide that sprite again.
 */
using UnityEngine;

public class MainViewTimerPanel: MonoBehaviour
{
    public UILabel LblTimer;
    public UISprite SprFillBg;
    public UISprite SprRadar;
    public UISprite[] SprGameNormals;
    public UISprite[] SprGameLarges;
    public UISprite SprBetPlease;
    public UISprite SprGameBegin;
    public TweenPosition BetTweenPos;
    public TweenPosition GameTweenPos;

    private bool debugEnable = false;

    void Awake()
    {
        // Registered once per component so that each finished tween hides its own tip sprite.
        EventDelegate.Add(BetTweenPos.onFinished, BetMoveFinished);
        EventDelegate.Add(GameTweenPos.onFinished, GameMoveFinished);
    }

    public void UpdateShow()
    {
        if (debugEnable)
            DEBUG.Gui("MainViewTimerPanel.UpdateShow");

        GameData data = GameData.Instance;
        Game.Data.TimerPanelData panelData = data.TimerPanelData;

        // The background fill is refreshed in every mode, before the mode-specific branches.
        SprFillBg.fillAmount = panelData.FillAmount;

        // Each branch turns its own display on and the others off, so a mode change replaces what
        // was shown; a TimerMode matching none of the three branches changes only the fill.
        if (panelData.TimerMode == Game.Data.TimerPanelData.TIMER_MODE.RADAR)
        {
            if (!SprRadar.gameObject.activeInHierarchy)
            {
                SprRadar.gameObject.SetActive(true);
            }
            // RadarAngle is a rotation about Z in degrees; for example, 90 turns the sprite a
            // quarter turn.
            SprRadar.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, panelData.RadarAngle));
            if (LblTimer.gameObject.activeInHierarchy)
            {
                LblTimer.gameObject.SetActive(false);
            }
            // Both arrays are indexed 0 to 2, so each needs at least three elements.
            for (int i = 0; i < 3; ++i)
            {
                if (SprGameNormals[i].gameObject.activeInHierarchy)
                {
                    SprGameNormals[i].gameObject.SetActive(false);
                }
                if (SprGameLarges[i].gameObject.activeInHierarchy)
                {
                    SprGameLarges[i].gameObject.SetActive(false);
                }
            }
        }
        else if (panelData.TimerMode == Game.Data.TimerPanelData.TIMER_MODE.NUM)
        {
            if (SprRadar.gameObject.activeInHierarchy)
            {
                SprRadar.gameObject.SetActive(false);
            }
            if (!LblTimer.gameObject.activeInHierarchy)
            {
                LblTimer.gameObject.SetActive(true);
            }
            // A TimerNum of zero or less leaves the label's previous text in place.
            if (panelData.TimerNum > 0)
            {
                LblTimer.text = panelData.TimerNum.ToString();
            }
            for (int i = 0; i < 3; ++i)
            {
                if (SprGameNormals[i].gameObject.activeInHierarchy)
                {
                    SprGameNormals[i].gameObject.SetActive(false);
                }
                if (SprGameLarges[i].gameObject.activeInHierarchy)
                {
                    SprGameLarges[i].gameObject.SetActive(false);
                }
            }
        }
        else if (panelData.TimerMode == Game.Data.TimerPanelData.TIMER_MODE.LARGE)
        {
            if (SprRadar.gameObject.activeInHierarchy)
            {
                SprRadar.gameObject.SetActive(false);
            }
            if (LblTimer.gameObject.activeInHierarchy)
            {
                LblTimer.gameObject.SetActive(false);
            }
            // Unlike the other modes, LARGE sets every row sprite's state directly through
            // ShowGameString.
            ShowGameString(panelData.LargeStatus);
        }
    }

    public void TipMove(int type)
    {
        // Type 1 plays the bet tip and type 2 the game tip; any other value does nothing.
        if (type == 1) // Bet
        {
            BetMove();
        }
        else if (type == 2) // Game
        {
            GameMove();
        }
    }

    public void BetMove()
    {
        if (debugEnable)
            DEBUG.Gui("MainViewTimerPanel.BetMove");

        SprBetPlease.gameObject.SetActive(true);
        // Rewinding before PlayForward makes each call replay the slide from its start, even if
        // the previous run has not finished.
        BetTweenPos.ResetToBeginning();
        BetTweenPos.PlayForward();
    }

    public void GameMove()
    {
        if (debugEnable)
            DEBUG.Gui("MainViewTimerPanel.GameMove");

        SprGameBegin.gameObject.SetActive(true);
        GameTweenPos.ResetToBeginning();
        GameTweenPos.PlayForward();
    }

    public void BetMoveFinished()
    {
        SprBetPlease.gameObject.SetActive(false);
    }

    public void GameMoveFinished()
    {
        SprGameBegin.gameObject.SetActive(false);
    }

    /// <summary>
    /// Maps status to the three-slot row. A status of -1 hides all three slots, and 0 shows all of
    /// them as normal sprites. A status from 1 to 3 enlarges that one slot while the others stay
    /// normal; for example, status 2 shows slot 1 large and slots 0 and 2 normal. Any other value,
    /// such as 5 or -2, matches no slot and shows all three normal.
    /// </summary>
    private void ShowGameString(int status)
    {
        if (status == -1)
        {
            for (int i = 0; i < 3; ++i)
            {
                SprGameNormals[i].gameObject.SetActive(false);
                SprGameLarges[i].gameObject.SetActive(false);
            }
        }
        else if (status == 0)
        {
            for (int i = 0; i < 3; ++i)
            {
                SprGameNormals[i].gameObject.SetActive(true);
                SprGameLarges[i].gameObject.SetActive(false);
            }
        }
        else
        {
            // i runs from 1 to 3 so that it can be compared with status directly; i - 1 is the
            // array slot.
            for (int i = 1; i < 4; ++i)
            {
                if (status == i)
                {
                    SprGameNormals[i - 1].gameObject.SetActive(false);
                    SprGameLarges[i - 1].gameObject.SetActive(true);
                }
                else
                {
                    SprGameNormals[i - 1].gameObject.SetActive(true);
                    SprGameLarges[i - 1].gameObject.SetActive(false);
                }
            }
        }
    }
}
