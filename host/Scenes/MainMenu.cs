/*
 * Builds the first scene in two halves. First come objects outside the canvas for music, the
 * tutorial, ads, naming, notifications and sounds, where Tutorial receives five prefabs made from
 * empty objects. Then comes a canvas carrying MainMenu_UI: the menu buttons call its handlers, and
 * its fields take the cash text, the two link buttons and a hidden quit dialog.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class MainMenuScene
{
    /// <summary>The first scene: the objects that live across scenes, and the main menu.</summary>
    [Scene("MainMenu")]
    public static void Make()
    {
        Build.Object("BGM", null, typeof(BGM), typeof(AudioSource)).tag = "BGM";
        Tutorial tutorial = Build.Add<Tutorial>("Tutorial");
        tutorial.tutDialogueBoxPrefab = Build.Prefab(Build.Object("TutDialogueBox"));
        tutorial.tutHandIconPrefab = Build.Prefab(Build.Object("TutHandIcon"));
        tutorial.tutHideImgPrefab = Build.Prefab(Build.Object("TutHideImg"));
        tutorial.tutSkipPrefab = Build.Prefab(Build.Object("TutSkip"));
        tutorial.TaptoContinueBut = Build.Prefab(Build.Object("TapToContinue"));
        Build.Add<UniyAdManager>("UniyAdManager").rewardId = "rewardedVideo";
        Build.Add<PlayerCustomNameCreate>("PlayerCustomNameCreate");
        Build.Add<LocalNotifi>("LocalNotifi");
        ButClickSound click = Build.Object("ButClickSound", null, typeof(AudioSource), typeof(ButClickSound)).GetComponent<ButClickSound>();
        // Both snapshots are bare objects told apart only by name; no mixer is built in this
        // scene.
        click.clickSnapShot = new AudioMixerSnapshot { name = "Click" };
        click.bgmDefault = new AudioMixerSnapshot { name = "Default" };
        // This is a separate object from the ButClickSound one; the Settings scene builds one with
        // the same name and tag.
        Build.Object("ButClickSource", null, typeof(AudioSource)).tag = "EffectsSound";
        Build.Add<AudioController>("AudioController");

        GameObject canvas = Build.Object("MainMenu_Canvas");
        // CanScaler gets a one-element array holding the CanvasScaler added to this canvas, the
        // only canvas built here.
        Build.Add<CanScaler>("CanScaler").canScalers = new[] { canvas.AddComponent<CanvasScaler>() };
        MainMenu_UI ui = Build.Add<MainMenu_UI>("MainMenu_UI", canvas);
        ui.appAndroidURL = "https://play.google.com/store/apps/details?id=com.example.cricket";
        ui.appIosURL = "https://apps.apple.com/app/id000000000";
        // No click callback is passed; the cash text built next becomes a child of this button,
        // and TotalCashShop sits on the same object.
        GameObject cash = Build.Button("TotalCashShop", canvas, null).gameObject;
        cash.AddComponent<TotalCashShop>();
        ui.totalCashTxt = Build.Text("TotalCashTxt", cash);
        Build.Button("PlayBut", canvas, ui.QuickPlayBut);
        Build.Button("CustomizeBut", canvas, ui.CustomizeAndUpgradeBut);
        Build.Button("SquadNamesBut", canvas, ui.SquadNameEdidBut);
        Build.Button("HelpBut", canvas, ui.HelpBut);
        Build.Button("StatsBut", canvas, ui.StatsBut);
        Build.Button("CreditsBut", canvas, ui.CreditsBut);
        Build.Button("SettingsBut", canvas, ui.SettingsBut);
        Build.Button("StadiumBut", canvas, ui.StadiumBut);
        Build.Button("ShopBut", canvas, ui.ShopBut);
        ui.rateITBut = LinkButton("RateItBut", canvas, "Rate It");
        ui.followUsBut = LinkButton("FollowUsBut", canvas, "Follow Us");
        ui.QuitCanVasUI = Build.Inactive(Build.Object("QuitCanvas", canvas));
        Build.Text("QuitTxt", ui.QuitCanVasUI, "Do you want to quit?");
        Build.Button("QuitOkBut", ui.QuitCanVasUI, ui.QuitOkBut);
        Build.Button("QuitCancelBut", ui.QuitCanVasUI, ui.QuitCancelBut);
        // This runs last so that the quit dialog's buttons exist when the canvas's Button
        // components are collected; a button added after this line is not in the array.
        ui.quitCanVasButs = canvas.GetComponentsInChildren<Button>();
    }

    /// <summary>A link button: its icon, then its label, as MainMenu_UI relabels them.</summary>
    static GameObject LinkButton(string name, GameObject parent, string label)
    {
        GameObject b = Build.Button(name, parent, null).gameObject;
        Build.Image("Icon", b);
        Build.Text("Label", b, label);
        return b;
    }
}
