/*
 * Edits the quality level, music volume and sound-effect volume kept in PlayerProfile.s_Settings.
 * Init copies the stored values into a row of quality toggles and two 0–1 sliders, scaling the
 * stored 0–100 volumes by 0.01, then applies them. Apply and Default write values back, turn sound
 * on, save the profile, apply and close. Close only reapplies the stored values. ApplySetting is
 * static; it pushes the stored quality and volumes into QualitySettings, NGUI and MusicController,
 * then broadcasts an update message.
 */
using UnityEngine;
using Common;

public class MainViewSettingPanel : MonoBehaviour {

    public UISlider m_MusicSlider;
    public UISlider m_SFXSlider;

    public UIToggle[] m_QualityLevel;

    private bool debugEnable;

    public void Reset() {
        Init();
    }

    public const string MESSAGE_DEFAULT = "MainViewSetPanel.MessageDefault";
    public const string MESSAGE_OK = "MainViewSetPanel.MessageOk";
    public const string MESSAGE_CLOSE = "MainViewSetPanel.MessageClose";

    // Use this for initialization
    void Start () {
        for (int i = 0; i < m_QualityLevel.Length; ++i) {
            // Change handlers are added here and removed in OnDestroy. The music slider's handler
            // previews its value as the music volume while dragging.
            EventDelegate.Add(m_QualityLevel[i].onChange, OnQualityChange);
        }
        EventDelegate.Add(m_MusicSlider.onChange, OnMusicChange);
        EventDelegate.Add(m_SFXSlider.onChange, OnSFXChange);
        Init();
    }

    void OnDestroy() {
        for (int i = 0; i < m_QualityLevel.Length; ++i) {
            EventDelegate.Remove(m_QualityLevel[i].onChange, OnQualityChange);
        }
        EventDelegate.Remove(m_MusicSlider.onChange, OnMusicChange);
        EventDelegate.Remove(m_SFXSlider.onChange, OnSFXChange);
    }

    private void Init() {
        for (int i = 0; i < m_QualityLevel.Length; ++i) {
            // Only the toggle whose index equals the stored Quality is turned on; if Quality is
            // outside the array, all are off.
            m_QualityLevel[i].value = (i == PlayerProfile.s_Settings.Quality);
        }

        // A stored volume of 50, for example, becomes slider value 0.5.
        m_MusicSlider.value = PlayerProfile.s_Settings.MusicVolume * 0.01f;
        m_SFXSlider.value = PlayerProfile.s_Settings.SoundVolume * 0.01f;

        // With sound off the music slider shows 0, while the effects slider keeps its stored
        // value.
        if (!PlayerProfile.s_Settings.SoundOn) {
            m_MusicSlider.value = 0.0f;
        }

        ApplySetting();
        if (PlayerProfile.s_Settings.SoundOn) {
            MusicController.GetInstance().SetVolume_SFX(PlayerProfile.s_Settings.SoundVolume * 0.01f);
        }
        else {
            MusicController.GetInstance().SetVolume_SFX(0.0f);
        }
    }

    public void BtnOnClick_Apply() {
        // level feeds only the debug message; with no toggle on it reads 2. The saved Quality
        // below is the first toggle that is on, and with none on, Quality is left unchanged.
        int level = 2;
        for (int i = 0; i < m_QualityLevel.Length; ++i) {
            if (m_QualityLevel[i].value) {
                level = i;
            }
        }

        // Slider values are scaled back to 0–100 and truncated; e.g. 0.5 gives 50, and 0.257 gives
        // 25.
        int music = (int)(m_MusicSlider.value * 100);
        int sfx = (int)(m_SFXSlider.value * 100);

        if (debugEnable) {
            DEBUG.GuiMessage("MainViewSetPanel.MessageOk, "
             + "quality: " + level + ", "
             + "musicVolume: " + music + ", "
             + "sfxVolume: " + sfx
             );
        }

        // Applying always turns sound on, so a profile with sound off is switched on once the user
        // applies.
        PlayerProfile.s_Settings.SoundOn = true;
        PlayerProfile.s_Settings.MusicVolume = music;
        PlayerProfile.s_Settings.SoundVolume = sfx;
        MusicController.GetInstance().SetVolume_SFX(sfx * 0.01f);

        for (int i = 0; i < m_QualityLevel.Length; ++i) {
            if (m_QualityLevel[i].value) {
                PlayerProfile.s_Settings.Quality = i; break;
            }
        }

        PlayerProfile.Save();
        ApplySetting();
        Close();
    }

    public void BtnOnClick_Default() {
        for (int i = 0; i < m_QualityLevel.Length; ++i) {
            // Only the toggle at GAME_SETTING_QUALITY is switched on here, and the other toggles
            // are not changed by this loop. The saved Quality below is the first toggle found on.
            if (i == GameConstants.GAME_SETTING_QUALITY) {
                m_QualityLevel[i].value = true;
                break;
            }
        }
        m_MusicSlider.value = 0.29999998f;
        m_SFXSlider.value = 0.5f;

        int music = (int)(m_MusicSlider.value * 100);
        // The 0.5 effects slider gives sfx = 50.
        int sfx = (int)(m_SFXSlider.value * 100);

        PlayerProfile.s_Settings.SoundOn = true;
        PlayerProfile.s_Settings.MusicVolume = music;
        PlayerProfile.s_Settings.SoundVolume = sfx;
        MusicController.GetInstance().SetVolume_SFX(sfx * 0.01f);

        for (int i = 0; i < m_QualityLevel.Length; ++i) {
            if (m_QualityLevel[i].value) {
                PlayerProfile.s_Settings.Quality = i; break;
            }
        }

        PlayerProfile.Save();
        ApplySetting();
        Close();
    }

    public void BtnOnClick_Close() {
        // Reapplies the stored settings without saving, which undoes any music preview made by
        // dragging the slider.
        ApplySetting();
        Close();
    }

    private void Close() {
        UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
        uiLobbyView.CloseSettingPanel();
    }

    private void OnQualityChange() {

    }

    private void OnMusicChange() {
        MusicController.GetInstance().SetVolume_Music(m_MusicSlider.value);
    }

    private void OnSFXChange() {

    }

    public static void ApplySetting() {
        // The stored Quality is passed as an index into the project's quality level list.
        QualitySettings.SetQualityLevel(PlayerProfile.s_Settings.Quality);
        if (PlayerProfile.s_Settings.SoundOn) {
            NGUITools.soundVolume = PlayerProfile.s_Settings.SoundVolume * 0.01f;
            MusicController.GetInstance().SetVolume_Music(PlayerProfile.s_Settings.MusicVolume * 0.01f);
        }
        else {
            NGUITools.soundVolume = 0.0f;
            MusicController.GetInstance().SetVolume_Music(0.0f);
        }

        // DONT_REQUIRE_LISTENER lets the broadcast go out even when nothing is listening on this
        // key.
        Messenger.Broadcast("UILobbyView:MESSAGE_UPDATE_SETTING", MessengerMode.DONT_REQUIRE_LISTENER);
    }

}
