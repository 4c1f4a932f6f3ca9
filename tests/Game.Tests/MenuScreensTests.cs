/*
 * Walks a new player's menu scenes through scripted Game commands, then checks the screen text,
 * PlayerPrefs and the files the menus save. Menu stops on the main menu after the first start, and
 * Open builds a scene's button name and waits for the scene to load. The tests cover squad name
 * editing and its use in a match, the settings sliders, the data reset dialog, the stats screen,
 * and the way back from help and credits.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuScreensTests
{
    /// <summary>A new player past the first start, on the main menu.</summary>
    static Game Menu()
    {
        var game = new Game();
        game.Run("wait 0.5", "type FirstName Asha", "type LastName Verma", "press OkBut", "wait 1");
        return game;
    }

    static void Open(Game game, string scene)
    {
        // The button name is the scene name plus "But"; for example, "Settings" presses
        // SettingsBut.
        game.Run("press " + scene + "But", "wait 1");
    }

    [Fact]
    public void RenamedPlayerIsSavedAndListedAgain()
    {
        using (var game = Menu())
        {
            Open(game, "SquadNames");
            // Picks option 3 of the team list and opens the edit panel for that team's second
            // bowler.
            game.Run("pick TeamDropDown 3", "press Bowler2");
            Assert.Contains("[input FirstNameInputField] Ritesh", game.Screen);
            game.Run("type FirstNameInputField Zed", "type LastNameInputField Quorrow", "press EditNameBackBut");
            // The name is saved as first and last name joined by one space.
            Assert.Contains("playerName=\"Zed Quorrow\"", File.ReadAllText(game.File("PlayerCustomName.xml")));
            game.Run("press BackBut", "wait 1");
            // Reopening the scene reloads the list from the file, so the new name must survive the
            // round trip.
            Open(game, "SquadNames");
            game.Run("pick TeamDropDown 3");
            Assert.Contains("Bowler2: Zed Quorrow", game.Screen);
        }
    }

    [Fact]
    public void RenamedBowlersAreNamedInTheMatch()
    {
        using (var game = Menu())
        {
            Open(game, "SquadNames");
            game.Run("pick TeamDropDown 1");
            // Renames all 18 players of team 1 (7 batsmen, 7 bowlers and 4 all-rounders), so
            // whichever bowler opens carries the new last name.
            foreach (string role in new[] { "Batsman", "Bowler", "AllRounder" })
                for (int i = 1; i <= (role == "AllRounder" ? 4 : 7); i++)
                    game.Run("press " + role + i, "type LastNameInputField Quorrow", "press EditNameBackBut");
            // A friendly of CSG against DK, whose bowler's name the HUD shows.
            game.Run("press BackBut", "wait 1", "press PlayBut", "wait 1", "press FriendlyBut", "wait 1", "press OkBut", "wait 1",
                "press OkBut", "wait 1", "press PlayBut", "wait 1", "press EntranceContinueBut");
            // The HUD shows one capital initial, a space, the last name and then an opening
            // bracket.
            Assert.Matches("BowlerNameTxt: [A-Z] Quorrow\\(", game.Screen);
        }
    }

    [Fact]
    public void EmptiedNameFieldIsSavedEmptyAndTheOtherKept()
    {
        using (var game = Menu())
        {
            Open(game, "SquadNames");
            // A type command with no text empties the field, and the player is reopened to read
            // back what was kept.
            game.Run("press Batsman1", "type FirstNameInputField", "press EditNameBackBut", "press Batsman1");
            // An empty first name still leaves the separating space in front of the last name.
            Assert.Contains("playerName=\" Kestmore\"", File.ReadAllText(game.File("PlayerCustomName.xml")));
            Assert.Contains("[input LastNameInputField] Kestmore", game.Screen);
            // The first name may take only what the last name leaves of 20 letters.
            game.Run("type FirstNameInputField Abcdefghijklmnopqrstu");
            // The 8-letter last name leaves 12 of 20 letters, so a 21-letter input is cut to its
            // first 12. Removing "\r" lets the check match with either line ending.
            Assert.Contains("[input FirstNameInputField] Abcdefghijkl\n", game.Screen.Replace("\r", ""));
        }
    }

    [Fact]
    public void SlidersSaveMuteValuesAndSetVolumes()
    {
        using (var game = Menu())
        {
            Open(game, "Settings");
            // Each slider stores 1 minus its value as the mute value (0.25 gives 0.75, and 0.5
            // gives 0.5), while the volume takes the slider value itself.
            game.Run("slide BgmSlider 0.25", "slide OtherSounds 0.5");
            Assert.Equal(0.75f, PlayerPrefs.GetFloat("BGMMuteVal"), 3);
            Assert.Equal(0.5f, PlayerPrefs.GetFloat("EffectsMuteVal"), 3);
            Assert.Equal(0.25f, GameObject.Find("BGM").GetComponent<AudioSource>().volume, 3);
            Assert.Equal(0.5f, GameObject.Find("ButClickSource").GetComponent<AudioSource>().volume, 3);
            game.Run("press BackBut", "wait 1");
            Open(game, "Settings");
            // Reopening Settings must show the slider at its saved position.
            Assert.Contains("[slider BgmSlider] 0.25", game.Screen);
        }
    }

    [Fact]
    public void ResetOkDeletesAllDataAndStartsAgainWhileCancelKeepsIt()
    {
        string[] files = { "TContractPlayers.xml", "TourEnergy.xml", "PlayerCustomName.xml", "TourHighScore.xml", "PointsTable.xml",
            "FContractPlayers.xml", "Friendly_SquadList.xml", "CamPaign_SquadList.xml", "Tournament_SquadList.xml" };
        using (var game = Menu())
        {
            PlayerPrefs.SetInt("Total6", 14);
            Open(game, "Settings");
            // Placeholder files are written after Settings opens, so the reset has something to
            // delete.
            foreach (string f in files) File.WriteAllText(game.File(f), "x");
            game.Run("press ResetDataBut");
            // While the confirm dialog is open, BackBut is switched off.
            Assert.Contains("BackBut(off)", game.Screen);
            game.Run("press CancelBut");
            Assert.Contains("buttons: BackBut,", game.Screen);
            // Cancel must keep every file and the career stat.
            Assert.True(files.All(f => File.Exists(game.File(f))) && PlayerPrefs.HasKey("Total6"));
            game.Run("press ResetDataBut", "press OkBut", "wait 0.5");
            Assert.False(PlayerPrefs.HasKey("Total6"));
            // MainMenu starts a first start again at once, seeding the names anew.
            Assert.Contains("== Customize ==", game.Screen);
            // Of the listed files, only the names file exists again, because the new first start
            // rewrites it.
            Assert.Equal(new[] { game.File("PlayerCustomName.xml") }, files.Select(game.File).Where(File.Exists));
            Assert.Contains("Jairaj Kestmore", File.ReadAllText(game.File("PlayerCustomName.xml")));
        }
    }

    [Fact]
    public void StatsShowTheSavedCareerFigures()
    {
        using (var game = Menu())
        {
            // The stats are set before the scene opens, since Stats reads them when it loads; an
            // unset win count shows 0.
            PlayerPrefs.SetInt("Total6", 14);
            PlayerPrefs.SetFloat("HSRunRate", 9.5f);
            Open(game, "Stats");
            Assert.Contains("Sixes: 14", game.Screen);
            Assert.Contains("BestRunRate: 9.5", game.Screen);
            Assert.Contains("MatchesWon: 0", game.Screen);
        }
    }

    [Fact]
    public void HelpAndCreditsGoBackToMainMenu()
    {
        using (var game = Menu())
        {
            Open(game, "Help");
            // The Escape key leaves Help just as a back button would.
            game.Run("key Escape", "wait 1");
            Assert.Contains("== MainMenu ==", game.Screen);
            Open(game, "Credits");
            game.Run("press FollowUsBut", "press BackBut", "wait 1");
            // The link opened by the follow button is recorded in Application.OpenedUrls.
            Assert.Contains("facebook.com", Application.OpenedUrls.Last());
            Assert.Contains("== MainMenu ==", game.Screen);
        }
    }
}
