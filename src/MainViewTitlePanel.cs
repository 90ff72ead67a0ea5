/*
 * Runs the lobby title bar. Every button broadcasts its own message name and leaves the action to
 * listeners, so the panel never changes a setting itself. On Start it sets the effect volume from
 * the saved profile, or zero when sound is off. On enable and on UpdateShow it shows exactly one
 * of the two sound buttons, chosen by the saved sound flag.
 */
using UnityEngine;
using System.Collections;

public class MainViewTitlePanel : MonoBehaviour {

    public const string MESSAGE_CLOSE = "MainViewTitlePanel.MessageClose";
    public const string MESSAGE_MINIMIZE = "MainViewTitlePanel.MessageMinimize";
    public const string MESSAGE_RESTORE = "MainViewTitlePanel.MessageRestore";
    /// <summary>
    /// 主页
    /// </summary>
    public const string MESSAGE_OPEN_HOMEPAGE = "MainViewTitlePanel.MessageOpenHomepage";
    /// <summary>
    /// 客服
    /// </summary>
    public const string MESSAGE_SUPPORT = "MainViewTitlePanel.MessageSupport";
    /// <summary>
    /// 设置
    /// </summary>
    public const string MESSAGE_SETTING = "MainViewTitlePanel.MessageSetting";
    /// <summary>
    /// 截屏
    /// </summary>
    public const string MESSAGE_SCREENSHOT = "MainViewTitlePanel.MessageScreenShot";
    /// <summary>
    /// 声音开
    /// </summary>
    public const string MESSAGE_SOUND_ON = "MainViewTitlePanel.MessageSoundOn";
    /// <summary>
    /// 声音关
    /// </summary>
    public const string MESSAGE_SOUND_OFF = "MainViewTitlePanel.MessageSoundOff";


    public UILabel LblTitle;

    public UIButton BtnSoundOn;
    public UIButton BtnSoundOff;

    private bool debugEnable = false;

	#region Unity Events
    /// <summary>
    /// Start runs once per object, so a later change to the sound setting does not change the
    /// volume set here.
    /// </summary>
    void Start()
    {
        if (PlayerProfile.s_Settings.SoundOn)
        {
            // The saved volume is scaled by 0.01, so a stored 80 becomes 0.8.
            MusicController.GetInstance().SetVolume_SFX(
                PlayerProfile.s_Settings.SoundVolume * 0.01f);
        }
        else
        {
            MusicController.GetInstance().SetVolume_SFX(0f);
        }
    }

    void OnEnable() {
        Refresh();
    }
	#endregion

    public void Reset() {

    }

    public void UpdateShow() {
        if (debugEnable)
            DEBUG.Gui("MainViewTitlePanel.UpdateShow");

        Refresh();
    }

    /// <summary>
    /// Exactly one sound button is active at a time. Because the sound clicks only broadcast, the
    /// buttons swap only when the profile flag has changed and Refresh runs again through OnEnable
    /// or UpdateShow.
    /// </summary>
    private void Refresh() {
        if (PlayerProfile.s_Settings.SoundOn)
        {
            BtnSoundOn.gameObject.SetActive(true);
            BtnSoundOff.gameObject.SetActive(false);
        }
        else
        {
            BtnSoundOn.gameObject.SetActive(false);
            BtnSoundOff.gameObject.SetActive(true);
        }
    }

    public void BtnOnClick_Close() {
        if (debugEnable)
            DEBUG.Input("MainViewTitlePanel.BtnCloseOnClick");

        Messenger.Broadcast(MESSAGE_CLOSE);
    }

    public void BtnOnClick_Min() {
        if (debugEnable)
            DEBUG.Input("MainViewTitlePanel.BtnMinOnClick");

        Messenger.Broadcast(MESSAGE_MINIMIZE);
    }

    public void OnBtnClick_Homepage() {
        if (debugEnable)
            DEBUG.Input("MainViewTitlePanel.OnBtnClick_Homepage");

        Messenger.Broadcast(MESSAGE_OPEN_HOMEPAGE);
    }

    public void OnBtnClick_Support() {
        if (debugEnable)
            DEBUG.Input("MainViewTitlePanel.OnBtnClick_Support");

        Messenger.Broadcast(MESSAGE_SUPPORT);
    }

    public void OnBtnClick_Setting() {
        if (debugEnable)
            DEBUG.Input("MainViewTitlePanel.OnBtnClick_Setting");

        Messenger.Broadcast(MESSAGE_SETTING);
    }

    public void OnBtnClick_ScreenShot() {
        if (debugEnable)
            DEBUG.Input("MainViewTitlePanel.OnBtnClick_ScreenShot");

        Messenger.Broadcast(MESSAGE_SCREENSHOT);

        // The screenshot broadcast goes out first, and then a coroutine starts that waits 0.1
        // seconds.
        StartCoroutine(ShowScreenShotHint());
    }

    IEnumerator ShowScreenShotHint()
    {
        yield return new WaitForSeconds(0.1f);
    }


    public void OnBtnClick_SoundOn() {
        if (debugEnable)
            DEBUG.Input("MainViewTitlePanel.OnBtnClick_SoundOn");

        // Neither sound click changes PlayerProfile or the button visibility here. Both are left
        // to whatever handles the broadcast.
        Messenger.Broadcast(MESSAGE_SOUND_ON);
    }

    public void OnBtnClick_SoundOff() {
        if (debugEnable)
            DEBUG.Input("MainViewTitlePanel.OnBtnClick_SoundOff");

        Messenger.Broadcast(MESSAGE_SOUND_OFF);
    }
}
