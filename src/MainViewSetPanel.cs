/*
 * Shows the settings panel from GameData.Instance.SetPanelData and sends the user's choices back
 * as messages. UpdateShow fills the quality toggles, both volume sliders and the countdown. Timer
 * refreshes the countdown and submits the settings when it runs out. The OK, default and close
 * buttons each broadcast their own message.
 */
using UnityEngine;
using Game.Data;

/// <summary>
/// 设置面板。
/// </summary>
public class MainViewSetPanel : MonoBehaviour
{
    /// <summary>
    /// 设置面板恢复默认设置消息。
    /// </summary>
    public const string MESSAGE_DEFAULT = "MainViewSetPanel.MessageDefault";
    /// <summary>
    /// 设置面板确定按钮消息。
    /// </summary>
    public const string MESSAGE_OK = "MainViewSetPanel.MessageOk";
    /// <summary>
    /// 设置面板关闭按钮消息。
    /// </summary>
    public const string MESSAGE_CLOSE = "MainViewSetPanel.MessageClose";

    /// <summary>
    /// 画质选择复选框数组。
    /// </summary>
    public UIToggle[] ChkQualities;
    /// <summary>
    /// 音效声音滚动条。
    /// </summary>
    public UISlider SldSoundVolume;
    /// <summary>
    /// 音乐声音滚动条。
    /// </summary>
    public UISlider SldMusicVolume;
    /// <summary>
    /// 倒计时Label。
    /// </summary>
    public UILabel LblTimer;

    private bool debugEnable = false;

    /// <summary>
    /// 更新数据。
    /// </summary>
    public void UpdateShow()
    {
        if (debugEnable == true)
        {
            DEBUG.Gui("MainViewSetPanel.UpdateShow");
        }

        GameData gameData = GameData.Instance;
        SetPanelData setPanelData = gameData.SetPanelData;

        // 刷新设置面板显示
        if (setPanelData.PanelShow == true)
        {
            gameObject.SetActive(true);

            DEBUG.Gui("MainViewSetPanel.UpdateShow, Quality=" + setPanelData.Quality);
            // Quality is a 0-based toggle index, so only the toggle at that index is checked; a
            // value outside 0 to 4 leaves all five unchecked.
            for (int i = 0; i < 5; i++)
            {
                if (i == setPanelData.Quality)
                {
                    ChkQualities[i].value = true;
                }
                else
                {
                    ChkQualities[i].value = false;
                }
            }
            DEBUG.Log("Set SldSoundVolume: " + setPanelData.SoundVolume);
            // Volumes are stored as 0 to 100 while the sliders use 0 to 1, e.g. 75 becomes 0.75.
            SldSoundVolume.value = setPanelData.SoundVolume * 0.01f;
            SldMusicVolume.value = setPanelData.MusicVolume * 0.01f;
            DEBUG.Log("UpdateShow SldSoundVolume.value=" + SldSoundVolume.value);
            DEBUG.Log("UpdateShow SldMusicVolume.value=" + SldMusicVolume.value);
            LblTimer.text = setPanelData.Timer.ToString();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 定时。
    /// </summary>
    public void Timer()
    {
        GameData gameData = GameData.Instance;
        SetPanelData setPanelData = gameData.SetPanelData;

        // 刷新设置面板倒计时显示
        if (setPanelData.PanelShow == true)
        {
            // Timer only reads SetPanelData.Timer; while the panel is shown with a value of 0 or
            // less, each call submits the current settings through BtnOkOnClick.
            if (setPanelData.Timer > 0)
            {
                LblTimer.text = setPanelData.Timer.ToString();
            }
            else
            {
                BtnOkOnClick();
            }
        }
    }

    /// <summary>
    /// 关闭按钮按下事件处理函数。
    /// </summary>
    public void BtnCloseOnClick()
    {
        if (debugEnable == true)
        {
            DEBUG.Input("MainViewSetPanel.BtnCloseOnClick");
        }
        if (debugEnable == true)
        {
            DEBUG.GuiMessage(MESSAGE_CLOSE);
        }
        Messenger.Broadcast(MESSAGE_CLOSE);
    }

    /// <summary>
    /// 恢复按钮按下事件处理函数。
    /// </summary>
    public void BtnDefaultOnClick()
    {
        if (debugEnable == true)
        {
            DEBUG.Input("MainViewSetPanel.BtnDefaultOnClick");
        }
        if (debugEnable == true)
        {
            DEBUG.GuiMessage(MESSAGE_DEFAULT);
        }
        Messenger.Broadcast(MESSAGE_DEFAULT);
    }

    /// <summary>
    /// 确定按钮按下事件处理函数。
    /// </summary>
    public void BtnOkOnClick()
    {
        if (debugEnable == true)
        {
            DEBUG.Input("MainViewSetPanel.BtnOkOnClick");
        }

        // 画质
        int quality = (int)QualityType.Medium;
        // The first checked toggle gives the quality; with none checked it falls back to Medium.
        for (int i = 0; i < 5; i++)
        {
            if (ChkQualities[i].value == true)
            {
                quality = i;
                break;
            }
        }

        // 音效音量
        int soundVolume = (int)(SldSoundVolume.value * 100);
        // 音乐音量
        int musicVolume = (int)(SldMusicVolume.value * 100);
        // Slider values were scaled back to 0 to 100 and truncated, e.g. 0.755 becomes 75, before
        // the three values are sent together.
        if (debugEnable == true)
        {
            DEBUG.GuiMessage(MESSAGE_OK + ", " + quality + ", " + soundVolume + ", " + musicVolume);
        }
        Messenger<int, int, int>.Broadcast(MESSAGE_OK, quality, soundVolume, musicVolume);
    }
}
