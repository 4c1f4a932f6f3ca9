/*
 * Walks the friendly setup screens and the stadium shop through the Game host. It reads team logos
 * by sprite name and squad rows by their PlayerName texts. Menu gets a fresh game past Customize
 * and onto GameMode. Each test then presses through team select, squad and schedule, setting Cash
 * or other PlayerPrefs directly where a price or saved state is needed. The team index shows as
 * the logo name's leading digits, and the prev and next buttons step through indexes, skipping the
 * team the other side holds.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Friendly match setup (GameMode, team select, squad, schedule) and the stadium screen.</summary>
public class FriendlyTests
{
    /// <summary>A first start through Customize, then Play: the GameMode screen.</summary>
    static Game Menu()
    {
        var game = new Game();
        // Only the two names are filled before OkBut; the other Customize choices are left
        // untouched.
        game.Run("wait 0.5", "type FirstName Asha", "type LastName Verma", "press OkBut", "wait 1", "press PlayBut", "wait 1");
        return game;
    }

    static string Logo(string name) { return GameObject.Find(name).GetComponent<Image>().sprite.name; }

    static string Name(int row) { return GameObject.Find("PlayerName" + row).GetComponent<Text>().text; }

    [Fact]
    public void TeamSelectShowsBothTeamsAndSetsTheFormat()
    {
        using (var game = Menu())
        {
            game.Run("press FriendlyBut", "wait 1");
            Assert.Equal("00_CSG", Logo("MyTeamLogo"));
            Assert.Equal("01_DK", Logo("OppTeamLogo"));
            // Overs5 is ticked at first; toggling Overs20 then stores 20 in FriendlyMatchFormat.
            Assert.Contains("[toggle Overs5] on", game.Screen);
            game.Run("toggle Overs20", "press OkBut", "wait 1");
            Assert.Equal(20f, PlayerPrefs.GetFloat("FriendlyMatchFormat"));
            Assert.Contains("== SquadSelection ==", game.Screen);
        }
    }

    [Fact]
    public void PrevAndNextSkipTheOtherSidesTeamAndWrapAround()
    {
        using (var game = Menu())
        {
            game.Run("press FriendlyBut", "wait 1", "press MyNextBut");
            // From 00, next skips 01, which is the opponent's, and lands on 02.
            Assert.Equal("02_GW", Logo("MyTeamLogo"));
            game.Run("press OppPrevBut", "press OppPrevBut");
            // From 01, the first press reaches 00, now free, and the second wraps to 11.
            Assert.Equal("11_World_XI", Logo("OppTeamLogo"));
            game.Run("press MyPrevBut", "press MyPrevBut", "press MyPrevBut");
            // From 02 the presses reach 01 and 00; 11 is the opponent's, so the third lands on 10.
            Assert.Equal("10_IND_XI", Logo("MyTeamLogo"));
        }
    }

    [Fact]
    public void ASuperTeamUnlocksForItsPriceAndStaysUnlocked()
    {
        using (var game = Menu())
        {
            game.Run("press FriendlyBut", "wait 1", "press OppPrevBut", "press OppPrevBut");
            // With my team on 00, the first press skips it to 11 and the second reaches 10.
            Assert.Equal("10_IND_XI", Logo("OppTeamLogo"));
            Assert.DoesNotContain("OkBut", game.Screen);
            PlayerPrefs.SetInt("Cash", 99999);
            game.Run("press OppUnlockTeamBut");
            // At 99999 cash the dialog needs 1 more, so the price is 100000; the buy below spends
            // it all.
            Assert.Contains("RemainCashTxt: Need 1", game.Screen);
            // While the dialog is open, the team arrows show as off.
            Assert.Contains("MyNextBut(off)", game.Screen);
            game.Run("press CancelBut");
            Assert.DoesNotContain("RemainCashTxt", game.Screen);
            PlayerPrefs.SetInt("Cash", 100000);
            game.Run("press OppUnlockTeamBut", "press BackBut", "wait 1", "press FriendlyBut", "wait 1");
            Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
            Assert.Equal("10_IND_XI", Logo("OppTeamLogo"));
            Assert.Contains("OkBut", game.Screen);
            Assert.DoesNotContain("UnlockTeamBut", game.Screen);
        }
    }

    [Fact]
    public void SquadListsMyTeamSwapsTwoRowsAndSavesOnOk()
    {
        using (var game = Menu())
        {
            game.Run("press FriendlyBut", "wait 1", "press OkBut", "wait 1");
            Assert.Contains("TeamNameTxt: Chennai Super Giants", game.Screen);
            Assert.Equal("Asha Verma", Name(0));
            // There are at least sixteen rows, and the first is the customized player.
            Assert.NotEqual("", Name(15));
            string first = Name(1), third = Name(3);
            game.Run("toggle Player1", "toggle Player3", "press SwapBut", "wait 1");
            Assert.Equal(third, Name(1));
            Assert.Equal(first, Name(3));
            game.Run("press BackBut", "wait 1");
            Assert.Contains("== FriendlyTeamSelect ==", game.Screen);
            // OkBut on team select and again on squad saves the squad file and opens the schedule.
            game.Run("press OkBut", "wait 1", "press OkBut", "wait 1");
            Assert.Contains("== FriendlyMatchSchedule ==", game.Screen);
            Assert.True(File.Exists(game.File("Friendly_SquadList.xml")));
        }
    }

    [Fact]
    public void MyClubFieldsItsBestPlayersAndASuperTeamElevenDifferentOnes()
    {
        using (var game = Menu())
        {
            game.Run("press FriendlyBut", "wait 1", "press OkBut", "wait 1");
            var eleven = Enumerable.Range(0, 11).Select(Name).ToList();
            // Two given players of my club must be among the first eleven rows.
            Assert.Contains("Arlo Wexley", eleven);
            Assert.Contains("Tiernan Rajwadkar", eleven);
            PlayerPrefs.SetInt("Cash", 100000);
            // From 00 the two presses give 11, then 10, the super team unlocked for 100000.
            game.Run("press BackBut", "wait 1", "press MyPrevBut", "press MyPrevBut", "press MyUnlockTeamBut", "press OkBut", "wait 1");
            Assert.Contains("TeamNameTxt: Super India", game.Screen);
            Assert.Equal(11, Enumerable.Range(0, 11).Select(Name).Distinct().Count());
        }
    }

    [Fact]
    public void TheTargetHalvesForFiveOversAndDoublesForTwenty()
    {
        using (var game = Menu())
        {
            game.Run("press FriendlyBut", "wait 1", "press OkBut", "wait 1");
            var target = new Dictionary<float, int>();
            foreach (float overs in new[] { 10f, 5f, 20f })
            {
                PlayerPrefs.SetFloat("FriendlyMatchFormat", overs);
                // Reseeding before each press gives every format the same draw, so the targets
                // differ only by the format's factor. Halving is integer division, so 131 gives
                // 65.
                Random.InitState(4);
                game.Run("press OkBut");
                target[overs] = SquadManager.targetScore;
            }
            Assert.InRange(target[10], 90, 170);
            Assert.Equal(target[10] / 2, target[5]);
            Assert.Equal(target[10] * 2, target[20]);
        }
    }

    [Fact]
    public void PlayWritesTheMatchSettingsAndLoadsTheGame()
    {
        using (var game = Menu())
        {
            game.Run("press FriendlyBut", "wait 1", "press OppNextBut", "press OkBut", "wait 1", "press OkBut", "wait 1");
            Assert.Equal("02_GW", Logo("OppTeamLogo"));
            // Toggling Night gives FMatchTime 1; GameScene is checked only after a one-second
            // wait.
            game.Run("toggle Night", "press PlayBut");
            Assert.Equal(SquadManager.targetScore, PlayerPrefs.GetInt("FTargetScore"));
            Assert.Equal(0, PlayerPrefs.GetInt("FPlayerTeamIndex"));
            Assert.Equal(2, PlayerPrefs.GetInt("FOppTeamIndex"));
            Assert.Equal(1, PlayerPrefs.GetInt("FMatchTime"));
            Host.Wait(1);
            Assert.Equal("GameScene", Engine.ActiveScene);
        }
    }

    [Fact]
    public void AnUnfinishedFriendlyOffersContinueOrANewMatch()
    {
        using (var game = Menu())
        {
            // A stored FTargetScore marks an unfinished friendly.
            PlayerPrefs.SetInt("FTargetScore", 120);
            game.Run("press FriendlyBut");
            string screen = game.Screen;
            Assert.Contains("TypeMatchTxt: Unfinished Match", screen);
            Assert.Contains("ContiueButTxt: Continue Match", screen);
            Assert.Contains("ReButTxt: New Match", screen);
            game.Run("press RematchBut", "wait 1");
            // RematchBut deletes the saved target before team select opens.
            Assert.False(PlayerPrefs.HasKey("FTargetScore"));
            Assert.Contains("== FriendlyTeamSelect ==", game.Screen);
        }
    }

    [Fact]
    public void AStadiumIsBoughtForItsPriceAndPutInUse()
    {
        using (var game = Menu())
        {
            game.Run("press BackBut", "wait 1", "press StadiumBut", "wait 1", "press StatiumBut4", "press BuyBut");
            // Starting cash is 1000, so a need of 49,000 means stadium 4 costs 50,000; with 60000
            // the buy leaves 10000.
            Assert.Contains("RemainCashTxt: Need 49,000", game.Screen);
            PlayerPrefs.SetInt("Cash", 60000);
            game.Run("press CancelBut", "press BuyBut", "press SelectBut");
            Assert.Equal(10000, PlayerPrefs.GetInt("Cash"));
            Assert.Equal(1, PlayerPrefs.GetInt("StadiumNo4"));
            Assert.Equal(4, PlayerPrefs.GetInt("CurrentStadium"));
            // SelectBut puts stadium 4 in use and removes the in-use tag from the first stadium.
            Assert.Contains("StatiumNameTxt4: Mumbai (In-Use)", game.Screen);
            Assert.DoesNotContain("Chennai (In-Use)", game.Screen);
            game.Run("press BackBut", "wait 1", "press PlayBut", "wait 1", "press FriendlyBut", "wait 1");
            Assert.Contains("CurrentStatiumTxt: Mumbai", game.Screen);
            // The stadium screen opened from team select goes back to team select.
            game.Run("press StatiumBut", "wait 1", "press BackBut", "wait 1");
            Assert.Contains("== FriendlyTeamSelect ==", game.Screen);
        }
    }

    [Fact]
    public void WorldXIAsMyTeamFieldsABowlerSoTheTargetIsANormalOne()
    {
        using (var game = Menu())
        {
            PlayerPrefs.SetInt("Cash", 100000);
            // One MyPrev from 00 wraps to 11, the World XI logo, which is unlocked before OkBut.
            game.Run("press FriendlyBut", "wait 1", "press MyPrevBut", "press MyUnlockTeamBut", "press OkBut", "wait 1");
            Assert.Contains("TeamNameTxt: World Legends", game.Screen);
            game.Run("press OkBut");
            // Five overs: half of 90 to 170.
            Assert.InRange(SquadManager.targetScore, 45, 85);
        }
    }

    [Fact]
    public void BuyingOneSuperTeamAgainstTheOtherLeavesOnlyTheOtherLocked()
    {
        using (var game = Menu())
        {
            PlayerPrefs.SetInt("Cash", 250000);
            // My two presses reach 10; the opponent's two from 01 go to 00, then 11, which is
            // bought.
            game.Run("press FriendlyBut", "wait 1", "press MyPrevBut", "press MyPrevBut", "press OppPrevBut", "press OppPrevBut", "press OppUnlockTeamBut");
            Assert.Equal("11_World_XI", Logo("OppTeamLogo"));
            // My own super team stays locked, so its unlock button is still shown.
            Assert.Contains("MyUnlockTeamBut", game.Screen);
            Assert.DoesNotContain("OppUnlockTeamBut", game.Screen);
        }
    }
}
