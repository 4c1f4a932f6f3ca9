/*
 * Builds the settings scene: two sliders whose changes call SettingsUI's music and effects
 * handlers, a back button, and a hidden reset dialog with confirm and cancel buttons.
 */
using UnityEngine;

public static class SettingsScene
{
    [Scene("Settings")]
    public static void Make()
    {
        // The scene's own volume setter and click sound; the music is the BGM kept from MainMenu.
        Build.Add<AudioController>("AudioController");
        Build.Object("ButClickSource", null, typeof(AudioSource)).tag = "EffectsSound";
        SettingsUI ui = Build.Add<SettingsUI>("SettingsUI");
        // The slider value v is dropped; the handler is called with no arguments on each change
        // and reads what it needs itself.
        ui.bgmSlider = Build.Slider("BgmSlider", null, v => ui.BGMSoundChange());
        ui.otherSounds = Build.Slider("OtherSounds", null, v => ui.SoundEffectsChange());
        ui.backBut = Build.Button("BackBut", null, ui.BackBut).gameObject;
        Build.Button("ResetDataBut", null, ui.ResetDataBut);
        ui.resetUI = Build.Inactive(Build.Object("ResetUI"));
        Build.Text("ResetTxt", ui.resetUI, "Delete all your progress?");
        Build.Button("OkBut", ui.resetUI, ui.Reset_OkBut);
        Build.Button("CancelBut", ui.resetUI, ui.Reset_CancelBut);
    }
}
