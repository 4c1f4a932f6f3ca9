/*
 * Runs the first start through the Game host. It checks the saved Customize choices, where each
 * main menu button leads, the quit dialog, and what the first start writes to files and
 * notifications. The Customize helper fills both names, bowling type, hand and skin, then presses
 * OkBut, ending on the main menu that later steps start from.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The first start through Customize, the main menu and the come-back reminder.</summary>
public class FirstStartTests
{
    static void Customize(Game game)
    {
        // BowlingType option 4 and Skin3 come back in the first test as the saved dropdown value
        // and the saved skin colour.
        game.Run("wait 0.5", "type FirstName Asha", "type LastName Verma", "pick BowlingType 4", "toggle LeftHand", "press Skin3", "press OkBut", "wait 1");
    }

    [Fact]
    public void FirstStartCustomizesThePlayerAndLandsOnMainMenuWithCash()
    {
        using (var game = new Game())
        {
            Assert.Contains("== Customize ==", game.Screen);
            // Cash is seeded before anything is pressed.
            Assert.Equal(1000, PlayerPrefs.GetInt("Cash"));
            Customize(game);
            Assert.Contains("TotalCashTxt: 1,000", game.Screen);

            // A second start on the same saves must open on MainMenu rather than Customize.
            game.Start();
            Assert.Contains("== MainMenu ==", game.Screen);
            game.Run("press CustomizeBut", "wait 1");
            string screen = game.Screen;
            Assert.Contains("[input FirstName] Asha", screen);
            Assert.Contains("[input LastName] Verma", screen);
            Assert.Contains("[toggle LeftHand] on", screen);
            Assert.Contains("[dropdown BowlingType] 4 Off Spin", screen);
            Assert.Equal("Tan", PlayerPrefs.GetString("MyPlayerSkinColor"));
        }
    }

    [Fact]
    public void AnEmptiedLastNameKeepsTheSavedOne()
    {
        using (var game = new Game())
        {
            Customize(game);
            // The third step types an empty last name before BackBut is pressed.
            game.Run("press CustomizeBut", "wait 1", "type LastName ", "press BackBut", "wait 1");
            Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
            Assert.Equal("Asha Verma", PlayerPrefs.GetString("MyPlayerName"));
        }
    }

    [Fact]
    public void NameInputsDropSpaces()
    {
        using (var game = new Game())
        {
            game.Run("type FirstName Mary Ann");
            Assert.Contains("[input FirstName] MaryAnn", game.Screen);
        }
    }

    [Theory]
    [InlineData("PlayBut", "GameMode")]
    [InlineData("CustomizeBut", "Customize")]
    [InlineData("SquadNamesBut", "SquadEditName")]
    [InlineData("HelpBut", "Help")]
    [InlineData("StatsBut", "Stats")]
    [InlineData("CreditsBut", "Credits")]
    [InlineData("SettingsBut", "Settings")]
    [InlineData("StadiumBut", "Stadium")]
    [InlineData("ShopBut", "Shop")]
    public void EveryMainMenuButtonOpensItsScreen(string button, string scene)
    {
        using (var game = new Game())
        {
            Customize(game);
            game.Run("press " + button, "wait 1");
            // The final true compares scene names ignoring case.
            Assert.Equal(scene, SceneManager.GetActiveScene().name, true);
        }
    }

    [Fact]
    public void EscapeAsksBeforeQuittingAndLinksOpenTheirAddresses()
    {
        using (var game = new Game())
        {
            Customize(game);
            game.Run("key Escape");
            Assert.Contains("QuitTxt", game.Screen);
            // While the quit dialog is up, pressing PlayBut fails the run with an xUnit exception.
            Assert.Throws<Xunit.Sdk.XunitException>(() => game.Run("press PlayBut"));
            game.Run("press QuitCancelBut", "press RateItBut", "press FollowUsBut");
            Assert.DoesNotContain("QuitTxt", game.Screen);
            Assert.Equal(2, Application.OpenedUrls.Count(u => u.StartsWith("https://")));
            game.Run("key Escape");
            Host.Press("QuitOkBut");
            Assert.True(Engine.QuitRequested);
        }
    }

    [Fact]
    public void FirstStartSeedsTheNamesAndSchedulesTheReminder()
    {
        using (var game = new Game())
        {
            var names = new PlayerCustomNameListData().Load(game.File("PlayerCustomName.xml"));
            Assert.Equal(new PlayersList_Data().Load().playersList.Length, names.customPlayersList.Length);
            var reminders = SA.Common.Pattern.Singleton<UM_NotificationController>.Instance.Notifications;
            // Exactly one reminder, due after 86400 seconds, which is 24 × 60 × 60, one day.
            Assert.Equal(86400, Assert.Single(reminders).seconds);
        }
    }
}
