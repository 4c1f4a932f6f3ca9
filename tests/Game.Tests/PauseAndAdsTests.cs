/*
 * Tests the in-match pause panel and the ads on a friendly set up by MatchTests.Friendly. Playing
 * starts the match and waits until the first ball is in the air. Finish forces a won chase through
 * CheckMatchOver and moves on to the match-completed screen. Ads are checked through
 * Advertisement.Shown, the list of placements shown so far.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The pause panel (resume, sound, scorecard, quit and continue later, forfeit) and the ads.</summary>
public class PauseAndAdsTests
{
    static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }

    /// <summary>A friendly under way: the first ball is in the air.</summary>
    static Game Playing()
    {
        Game game = MatchTests.Friendly();
        game.Run("press EntranceContinueBut");
        MatchTests.Until(() => Find<BallMovement>().ballisBowled);
        return game;
    }

    /// <summary>Ends the match as a passed target does, and waits for the match-completed screen.</summary>
    static void Finish(Game game)
    {
        MatchData md = Find<MatchData>();
        // One run past the target is a won chase, as in the Won row of MatchTests' chase theory.
        md.currentScore = md.target + 1;
        Find<GameManager>().CheckMatchOver();
        MatchTests.Until(() => Find<GameSceneUIManager>().scoreCardUI.activeSelf);
        game.Run("press ScoreCardContinueBut", "wait 6");
    }

    [Fact]
    public void PauseFreezesTheBallAndResumeGoesOnFromIt()
    {
        using (Game game = Playing())
        {
            Transform ball = Find<BallMovement>().transform;
            game.Run("press PauseBut");
            // The position is taken after the pause, so two seconds of waiting must leave it
            // unchanged.
            Vector3 at = ball.position;
            game.Run("wait 2");
            Assert.Equal(at, ball.position);
            Assert.Contains("ResumeBut", game.Screen);
            game.Run("press ResumeBut", "wait 0.1");
            // Once resumed, the same ball moves on and is still not counted, leaving the over's
            // ball count at 0.
            Assert.NotEqual(at, ball.position);
            Assert.Equal(0, Find<MatchData>().CurrentOverBallscount);
        }
    }

    [Fact]
    public void SoundSlidersStoreTheMuteValueAndSetTheVolumes()
    {
        using (Game game = Playing())
        {
            game.Run("press PauseBut", "press SoundBut", "slide BGMSlider 0.25", "slide EffectsSlider 0.5", "press SoundOkBut");
            // The BGM mute value is 1 − 0.25 = 0.75, and the effects value is 1 − 0.5 = 0.5.
            Assert.Equal((0.75f, 0.5f), (PlayerPrefs.GetFloat("BGMMuteVal"), PlayerPrefs.GetFloat("EffectsMuteVal")));
            // Every object with the tag must take the new volume, not just one of them.
            Assert.All(GameObject.FindGameObjectsWithTag("BGM"), g => Assert.Equal(0.25f, g.GetComponent<AudioSource>().volume));
            Assert.All(GameObject.FindGameObjectsWithTag("EffectsSound"), g => Assert.Equal(0.5f, g.GetComponent<AudioSource>().volume));
        }
    }

    [Fact]
    public void TheScorecardOpensFromThePauseAndReturnsToIt()
    {
        using (Game game = Playing())
        {
            game.Run("press PauseBut", "press ScoreBoardBut");
            Assert.Contains("Bat1Name: ", game.Screen);
            game.Run("press ScoreCardContinueBut");
            Assert.Contains("ResumeBut", game.Screen);
        }
    }

    [Fact]
    public void AQuitMatchContinuesLaterWithTheSameState()
    {
        using (Game game = Playing())
        {
            // Scores 3 and then 2, so the score, overs and strike all differ from a fresh start.
            MatchTests.PressIn(game, 2);
            MatchTests.PressIn(game, 1);
            // Waiting for batsmanReady lets the HUD settle before it is read.
            MatchTests.Until(() => Find<GameManager>().batsmanReady);
            string[] hud = { "ScoreTxt", "OversTxt", "Batsman1Txt", "Batsman2Txt", "BowlerNameTxt" };
            // Keeps only the HUD lines indented by two spaces, so the comparison ignores other
            // text.
            string before = string.Join("\n", game.Screen.Split('\n').Where(l => hud.Any(h => l.StartsWith("  " + h + ":"))));
            game.Run("press PauseBut", "press QuitBut", "wait 1");
            Assert.Contains("== MainMenu ==", game.Screen);
            game.Run("press PlayBut", "wait 1", "press FriendlyBut");
            Assert.Contains("TypeMatchTxt: Unfinished Match", game.Screen);
            game.Run("press ContiueBut", "wait 1");
            string after = string.Join("\n", game.Screen.Split('\n').Where(l => hud.Any(h => l.StartsWith("  " + h + ":"))));
            Assert.Equal(before, after);
            // All five lines must be present, so the equality check cannot pass on two empty
            // strings.
            Assert.Equal(5, after.Split('\n').Length);
        }
    }

    [Fact]
    public void AForfeitEndsTheFriendlyAndCancelPlaysOn()
    {
        using (Game game = Playing())
        {
            game.Run("press PauseBut", "press ForfeitBut", "press ForfeitCancelBut");
            // Cancel closes the forfeit dialog and play goes on.
            Assert.DoesNotContain("ForfeitOkBut", game.Screen);
            game.Run("press ForfeitBut", "press ForfeitOkBut", "wait 1");
            Assert.Contains("== GameMode ==", game.Screen);
            game.Run("press FriendlyBut", "wait 1");
            Assert.Contains("== FriendlyTeamSelect ==", game.Screen);
            // A forfeit clears the friendly's saved target, so team select starts a new match.
            Assert.False(PlayerPrefs.HasKey("FTargetScore"));
        }
    }

    [Fact]
    public void InterstitialsShowOnlyWithoutNoAds()
    {
        using (Game game = Playing())
        {
            // One interstitial is shown at the start of the match and one more at its end.
            Assert.Equal(new[] { "icplInter" }, Advertisement.Shown);
            Finish(game);
            Assert.Equal(new[] { "icplInter", "icplInter" }, Advertisement.Shown);
        }
        using (Game game = new Game())
        {
            // With NoAds set before the first start, no ad is shown.
            PlayerPrefs.SetInt("NoAds", 1);
            game.Run("wait 0.5", "press OkBut", "wait 1", "press PlayBut", "wait 1");
            Assert.Empty(Advertisement.Shown);
        }
    }

    [Fact]
    public void TheRewardedAdPaysTheMatchRewardAgain()
    {
        using (Game game = Playing())
        {
            Finish(game);
            // The reward is read from the completed screen before the ad doubles it.
            int cash = PlayerPrefs.GetInt("Cash"), reward = int.Parse(Find<MatchCompletedUI>().totalCashTxt.text);
            game.Run("press DoubleRewardBut", "wait 0.5");
            // Midway through the count, the shown total (commas removed) lies strictly between
            // reward and 2 × reward.
            Assert.InRange(int.Parse(Find<MatchCompletedUI>().totalCashTxt.text.Replace(",", "")), reward + 1, 2 * reward - 1);
            game.Run("wait 3");
            // Once the count is done, the cash has gone up by one more reward and the text shows 2
            // × reward, formatted by TextToCash.
            Assert.Equal(cash + reward, PlayerPrefs.GetInt("Cash"));
            Assert.Equal(MathExtension.TextToCash((2 * reward).ToString()), Find<MatchCompletedUI>().totalCashTxt.text);
            Assert.Contains("rewardedVideo", Advertisement.Shown);
        }
    }

    [Fact]
    public void AQuitFriendlyStillContinuesAfterAVisitToTheCampaign()
    {
        using (Game game = Playing())
        {
            // A visit to the Campaign scene in between must not lose the unfinished friendly.
            game.Run("press PauseBut", "press QuitBut", "wait 1", "press PlayBut", "wait 1", "press CampaignBut", "wait 1", "press BackBut", "wait 1",
                "press PlayBut", "wait 1", "press FriendlyBut", "press ContiueBut", "wait 1");
            Assert.Contains("Batsman1Txt: A Verma   0 (0)", game.Screen);
        }
    }
}
