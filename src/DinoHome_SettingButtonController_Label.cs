/*
 * Restores and applies the background-music and sound-effect mute settings at Awake, and mirrors
 * them in two toggles. When a toggle changes, the settings are saved back to PlayerPrefs. Music is
 * muted through its AudioSource, while effects are silenced by pausing the AudioListener.
 * ignoreListenerPause keeps the music source playing through that pause. The static flags in
 * StaticStatus_Game carry the state between load, toggles and save.
 */
using UnityEngine;
using UnityEngine.UI;

public class DinoHome_SettingButtonController_Label : MonoBehaviour {

    [Header("AudioSource BG")]
    public AudioSource BG_sound;

    [Header("UI Object")]
    public Toggle toggle_BG;
    public Toggle toggle_SFX;

    [Header("Sound")]
    public AudioClip click_sound;
    public AudioClip close_sound;

    // Event :: Awake
    void Awake()
    {
        BG_sound.ignoreListenerPause = true;
        // Loading must come before the two mute assignments below, which read the flags it sets.
        LoadPlayerPrefs();
        BG_sound.mute = StaticStatus_Game.isMuteBG;
        AudioListener.pause = StaticStatus_Game.isMuteSFX;
        SetLabel();
    }

    // Event :: Button
    public void Rate_Button()
    {
        AudioSource.PlayClipAtPoint(click_sound, this.transform.position);
        // Opens the store page address held in StaticWord.androidMarket.
        Application.OpenURL(StaticWord.androidMarket);
    }

    public void MoreGames_Button()
    {
        AudioSource.PlayClipAtPoint(click_sound, this.transform.position);
        Application.OpenURL("market://search?q=pub:ExampleGameStudio");
    }

    public void SetLabel()
    {
        if (StaticStatus_Game.isMuteBG)
        {
            toggle_BG.isOn = false;
        }
        else
        {
            toggle_BG.isOn = true;
        }

        if (StaticStatus_Game.isMuteSFX)
        {
            toggle_SFX.isOn = false;
        }
        else
        {
            toggle_SFX.isOn = true;
        }
    }

    public void CheckBG_Toggle(bool newToggle)
    {
        // Reads the toggle's current isOn rather than the newToggle argument. On means sound on,
        // so mute is its negation.
        StaticStatus_Game.isMuteBG = !toggle_BG.isOn;
        BG_sound.mute = StaticStatus_Game.isMuteBG;
        SavePlayerPrefs();
    }

    public void CheckSFX_Toggle(bool newToggle)
    {
        StaticStatus_Game.isMuteSFX = !toggle_SFX.isOn;
        AudioListener.pause = StaticStatus_Game.isMuteSFX;
        SavePlayerPrefs();
    }

    void SavePlayerPrefs()
    {
        // Music is stored under "MuteBG" and effects under "isMuteSFX"; LoadPlayerPrefs reads the
        // same keys.
        if (StaticStatus_Game.isMuteBG)
        {
            PlayerPrefs.SetInt("MuteBG", 1);
        }
        else
        {
            PlayerPrefs.SetInt("MuteBG", 0);
        }

        if (StaticStatus_Game.isMuteSFX)
        {
            PlayerPrefs.SetInt("isMuteSFX", 1);
        }
        else
        {
            PlayerPrefs.SetInt("isMuteSFX", 0);
        }
    }

    void LoadPlayerPrefs()
    {
        // With no stored first-play time the stored flags are not read, and the static mute flags
        // keep their current values (false by default).
        if (PlayerPrefs.GetString("firstTimePlay") == string.Empty)
            return;

        if (PlayerPrefs.GetInt("MuteBG") == 1)
        {
            StaticStatus_Game.isMuteBG = true;
        }
        else
        {
            StaticStatus_Game.isMuteBG = false;
        }

        if (PlayerPrefs.GetInt("isMuteSFX") == 1)
        {
            StaticStatus_Game.isMuteSFX = true;
        }
        else
        {
            StaticStatus_Game.isMuteSFX = false;
        }
    }

}
