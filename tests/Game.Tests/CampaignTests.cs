using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CampaignTests
{
    /// <summary>Past the first start's Customize, then straight to a scene the menus will lead to.</summary>
    static void Open(Game game, string scene)
    {
        game.Run("wait 0.5", "press OkBut", "wait 1");
        Engine.LoadScene(scene);
        game.Run("wait 0.1");
    }

    static Image Part(string level, int child)
    {
        return GameObject.Find(level).transform.GetChild(child).GetComponent<Image>();
    }

    [Fact]
    public void OnlyLevelOneOpensAtFirstAndItsNewsLeadsToTheMatch()
    {
        using (var game = new Game())
        {
            game.Run("wait 0.5", "press OkBut", "wait 1", "press PlayBut", "wait 1", "press CampaignBut", "wait 1");
            Assert.Contains("Level1, Level2(off)", game.Screen);
            game.Run("press Level1", "wait 1");
            Assert.Contains("NewsTitle: CSG chase 161 against DK", game.Screen);
            Assert.Contains("Year: 2008", game.Screen);
            Assert.Equal(new SquadListData().CamPaignLoad("CamPaign_1").squadPlayersList[21].id, new SquadListData().Load(game.File("CamPaign_SquadList.xml")).squadPlayersList[21].id);
        }
    }

    [Fact]
    public void AWonLevelUnlocksTheNextOnItsOwnButton()
    {
        using (var game = new Game())
        {
            PlayerPrefs.SetInt("CampaignLevel", 11);
            CamPaignManager.camPaignNO = 12;
            CamPaignManager.isMatchStart = false;
            CamPaignUI.unlockNewLevel = true;
            Open(game, "CampaignNews");
            Assert.Contains("NewsTitle: " + new CampNewsListData().Load().campNewsList[11].campMatchNewsHeader[1], game.Screen);
            game.Run("press SkipBut", "wait 1.5");
            Assert.Equal(12, PlayerPrefs.GetInt("CampaignLevel"));
            Assert.Contains("Level13, Level14(off)", game.Screen);
            CamPaignUI ui = Object.FindObjectOfType<CamPaignUI>();
            Assert.Equal(ui.camPaignColors[MissionType.SIX_HITTING], Part("Level13", 1).color);
            Assert.Equal(1f, Part("Level13", 2).material.GetFloat("_TransVal"));
            Assert.Equal(ui.lockColor, Part("Level14", 1).color);
        }
    }

    [Fact]
    public void TheLastLevelWonEndsOnTournamentWonThenMainMenu()
    {
        using (var game = new Game())
        {
            CamPaignManager.camPaignNO = 36;
            CamPaignManager.isMatchStart = false;
            Open(game, "CampaignNews");
            game.Run("wait 11");
            Assert.Contains("== TournamentWon ==", game.Screen);
            Assert.DoesNotContain("ContinueBut", game.Screen);
            game.Run("wait 8", "press ContinueBut", "wait 1");
            Assert.Contains("== MainMenu ==", game.Screen);
        }
    }
}
