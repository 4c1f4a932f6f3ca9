/*
 * Drives the campaign through the Game host with button presses and waits, then checks the
 * rendered screen text, PlayerPrefs and scene objects. Play gets a game past the first start,
 * seeds the CampaignLevel pref and stops at the chosen level's match. End then writes a result
 * straight into MatchData and calls GameManager.CheckMatchOver, so no balls need to be played. The
 * stored CampaignLevel counts won levels: a fresh game shows Level1 open and Level2 off, and
 * winning level 12 from a stored 11 stores 12.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The campaign from MainMenu: levels, news, the objective match, unlocking, the end.</summary>
public class CampaignTests
{
    /// <summary>Past the first start, with the campaign reached up to a level, to that level's match.</summary>
    static Game Play(int level)
    {
        var game = new Game();
        game.Run("wait 0.5", "press OkBut", "wait 1");
        // Level N is the highest open level when N−1 is stored. For example, Play(12) stores 11,
        // and a lost match then shows Level12 open and Level13 off.
        PlayerPrefs.SetInt("CampaignLevel", level - 1);
        // SkipBut passes over the level's news screen, which otherwise moves on by itself; the
        // first test waits 5.5 seconds instead.
        game.Run("press PlayBut", "wait 1", "press CampaignBut", "wait 1", "press Level" + level, "wait 1", "press SkipBut", "wait 1");
        return game;
    }

    static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }

    /// <summary>Ends the match with the given figures, as GameManager checks after each ball.</summary>
    static GameManager End(int score = 0, int wickets = 0, float overs = 0, int sixes = 0, int starRuns = 0, bool starOut = false)
    {
        MatchData md = Find<MatchData>();
        GameManager gm = Find<GameManager>();
        md.currentScore = score;
        md.wicketTown = wickets;
        md.overCompleted = overs;
        md.matchSixCount = sixes;
        // Only batsmen whose id matches campParticularPlayerID get starRuns; if none matches, no
        // runs are set.
        foreach (SquadPlayer b in md.currentBatsmans.Where(b => b.id == gm.campParticularPlayerID)) b.runScored = starRuns;
        // starOut takes effect only while that player is currentBatsman; otherwise playerOut is
        // cleared.
        Find<PlayerShotSelection>().playerOut = starOut && md.currentBatsman.id == gm.campParticularPlayerID;
        gm.CheckMatchOver();
        return gm;
    }

    static Image Part(string level, int child)
    {
        // Child 1 carries the objective or lock colour and child 2 the objective or lock texture,
        // as the unlock test reads them.
        return GameObject.Find(level).transform.GetChild(child).GetComponent<Image>();
    }

    [Fact]
    public void OnlyLevelOneOpensAtFirstAndItsNewsLeadsToItsObjectiveMatch()
    {
        using (var game = new Game())
        {
            game.Run("wait 0.5", "press OkBut", "wait 1", "press PlayBut", "wait 1", "press CampaignBut", "wait 1");
            Assert.Contains("Level1, Level2(off)", game.Screen);
            game.Run("press Level1", "wait 1");
            Assert.Contains("NewsTitle: CSG chase 161 against DK", game.Screen);
            Assert.Contains("Year: 2008", game.Screen);
            game.Run("wait 5.5");
            Assert.Contains("TargetTxt: Chase Down the Target 160", game.Screen);
            game.Run("press EntranceContinueBut");
            Assert.Contains("ScoreTxt: 118/ 2", game.Screen);
            Assert.Contains("Batsman2Txt: R Kestworth   12 (10)", game.Screen);
        }
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void AWonLevelUnlocksTheNextOnItsOwnButtonALostOneNothing(bool win)
    {
        using (var game = Play(12))
        {
            game.Run("press EntranceContinueBut", "wait 3");
            // A win posts 201 for 4 and a loss 150 all out; overs stay at End's default of 0.
            End(win ? 201 : 150, win ? 4 : 10);
            game.Run("wait 5", "press ScoreCardContinueBut", "wait 5", "press RewardBut", "wait 3");
            if (win)
            {
                game.Run("press RewardBut", "wait 1");
                // After winning level 12, the title shown is entry 11 (zero-based) of the loaded
                // news list, at header index 1.
                Assert.Contains("NewsTitle: " + new CampNewsListData().Load().campNewsList[11].campMatchNewsHeader[1], game.Screen);
                game.Run("press SkipBut", "wait 1.5");
            }
            else game.Run("wait 1");
            Assert.Contains(win ? "Level13, Level14(off)" : "Level12, Level13(off)", game.Screen);
            // A win raises the stored count from 11 to 12; a loss leaves it unchanged.
            Assert.Equal(win ? 12 : 11, PlayerPrefs.GetInt("CampaignLevel"));
            CamPaignUI ui = Find<CamPaignUI>();
            Assert.Equal(win ? ui.camPaignColors[MissionType.SIX_HITTING] : ui.lockColor, Part("Level13", 1).color);
            Assert.Same(win ? ui.objectiveTextures[MissionType.SIX_HITTING] : ui.lockImg, Part("Level13", 2).material.mainTexture);
        }
    }

    [Theory]
    [InlineData(1, 161, 3, 15.2f, 0, 0, false, "Won")]
    [InlineData(1, 160, 3, 20f, 0, 0, false, "Tie")]
    [InlineData(1, 150, 10, 18f, 0, 0, false, "Lost")]
    [InlineData(4, 140, 3, 16f, 0, 50, false, "Won")]
    [InlineData(4, 140, 3, 16f, 0, 30, true, "Lost")]
    [InlineData(4, 190, 3, 20f, 0, 49, false, "Lost")]
    [InlineData(2, 171, 3, 18f, 0, 0, false, "Won")]
    [InlineData(2, 170, 3, 20f, 0, 0, false, "Won")]
    [InlineData(2, 169, 3, 20f, 0, 0, false, "Lost")]
    [InlineData(3, 140, 3, 17f, 5, 0, false, "Won")]
    [InlineData(3, 200, 3, 20f, 4, 0, false, "Lost")]
    [InlineData(5, 150, 7, 17f, 0, 0, false, "Lost")]
    [InlineData(5, 100, 6, 20f, 0, 0, false, "Won")]
    [InlineData(5, 190, 6, 19f, 0, 0, false, "")]
    public void EachObjectiveKindDecidesTheMatchByItsRule(int level, int score, int wickets, float overs, int sixes, int starRuns, bool starOut, string result)
    {
        using (var game = Play(level))
        {
            GameManager gm = End(score, wickets, overs, sixes, starRuns, starOut);
            // The flags are compared as one tuple, so a failing row shows all three. An empty
            // result means the match goes on, for example level 5 at 190 for 6 after 19 overs.
            Assert.Equal((result != "", result == "Won", result == "Lost"), (gm.matchOver, gm.Won, gm.lost));
        }
    }

    [Fact]
    public void TheLastLevelWonEndsOnTournamentWonAndTheCampaignStaysOpen()
    {
        using (var game = Play(36))
        {
            game.Run("press EntranceContinueBut", "wait 3");
            End(301);
            game.Run("wait 5", "press ScoreCardContinueBut", "wait 5", "press RewardBut", "wait 3", "press RewardBut", "wait 11");
            Assert.Contains("== TournamentWon ==", game.Screen);
            Assert.DoesNotContain("ContinueBut", game.Screen);
            game.Run("wait 8", "press ContinueBut", "wait 1", "press PlayBut", "wait 1", "press CampaignBut", "wait 2");
            Assert.Contains("== Campaign ==", game.Screen);
            // Play(36) stored 35, and the final win leaves it there.
            Assert.Equal(35, PlayerPrefs.GetInt("CampaignLevel"));
        }
    }

    [Fact]
    public void ForfeitingAPausedMatchReturnsToCampaign()
    {
        using (var game = Play(1))
        {
            game.Run("press EntranceContinueBut", "press PauseBut", "wait 1", "press ForfeitBut", "press ForfeitOkBut", "wait 1");
            Assert.Contains("== Campaign ==", game.Screen);
            Assert.Equal(0, PlayerPrefs.GetInt("CampaignLevel"));
        }
    }

    [Fact]
    public void AnEarlierLevelWonAgainOnceAllAreOpenPaysItsOwnPrize()
    {
        using (var game = Play(5))
        {
            // Set after Play so every level is open. End(100, 6, 20) matches a level 5 win among
            // the objective theory's rows.
            PlayerPrefs.SetInt("CampaignLevel", 35);
            game.Run("press EntranceContinueBut", "wait 3");
            End(100, 6, 20);
            game.Run("wait 5", "press ScoreCardContinueBut", "wait 5");
            Assert.Contains("MatchCashTxt: 5000", game.Screen);
            Assert.Contains("XpCardTxt: XP card won", game.Screen);
        }
    }
}
