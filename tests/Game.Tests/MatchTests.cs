/*
 * Drives a simulated game through scripted commands to play friendly and tournament matches, then
 * checks screen text, PlayerPrefs and saved XML files. Friendly builds a seeded game that stops at
 * the match entrance. PressIn and Until step the engine frame by frame until a condition holds,
 * and PressIn presses the arrow key inside a chosen shot-meter window. Some tests play real balls
 * this way, while others set MatchData fields and call GameManager or PlayerShotSelection methods
 * directly. Tournament and TieInOneOver reuse TournamentTests' setup to reach a scheduled match
 * and force a tie in one over.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A friendly match in GameScene, from the entrance to the match-completed screen.</summary>
public class MatchTests
{
    /// <summary>A first start through Customize, then a 5-over friendly set up from the main menu
    /// (CSG against DK, day), on a seeded Random: the GameScene entrance.</summary>
    internal static Game Friendly(int seed = 1)
    {
        var game = new Game();
        // The seed is set before any command runs, so each seed gives the same sequence of balls;
        // seed 2 is used where a test needs the first unpressed ball to take a wicket.
        Random.InitState(seed);
        // The commands fill in the first-start name fields and then walk the menus, and each wait
        // gives a scene time to load before the next press.
        game.Run("wait 0.5", "type FirstName Asha", "type LastName Verma", "press OkBut", "wait 1", "press PlayBut", "wait 1",
            "press FriendlyBut", "wait 1", "press OkBut", "wait 1", "press OkBut", "wait 1", "press PlayBut", "wait 1");
        return game;
    }

    /// <summary>
    /// FindObjectOfType returns a single active instance, so every lookup here assumes the scene
    /// holds one object of that type.
    /// </summary>
    static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }

    /// <summary>Waits for the shot meter of the next ball, then presses the ball's arrow key at the
    /// first frame inside shot window k (the meter's phases; 9 = after it).</summary>
    internal static void PressIn(Game game, int k)
    {
        BallMovement ball = Find<BallMovement>();
        ShotMeter meter = Find<ShotMeter>();
        // The meter's phase times only apply once the ball is bowled and its shot phase has a
        // start time.
        Until(() => ball.ballisBowled && ball.shotPhaseStartTime > 0);
        // This picks the start of window k. For k=0 it is 0.03 s before shortPhase[0], for k from
        // 1 to 8 it is shortPhase[k-1], and for k=9 it is shotEndTime; for example, k=4 gives
        // shortPhase[3].
        float lo = k == 0 ? meter.shortPhase[0] - 0.03f : k == 9 ? ball.shotEndTime : meter.shortPhase[k - 1];
        // Time.time plus FrameStep is the time at the end of the coming frame, so the key lands on
        // the first frame whose elapsed time since ballStartTime passes lo by more than 1 ms.
        Until(() => Time.time + Engine.FrameStep - ball.ballStartTime > lo + 0.001f);
        // The key follows the pitch's current button name: "Left" gives LeftArrow and any other
        // value gives RightArrow.
        game.Run("key " + (Find<PitchManager>().currBallbutName == "Left" ? "LeftArrow" : "RightArrow"));
        // Waiting for the ball to finish means the next PressIn call starts on a fresh ball.
        Until(() => !ball.ballisBowled);
    }

    /// <summary>
    /// Steps the engine at most 20000 frames and calls done before each step. The assignment inside
    /// the loop condition keeps the last answer, so the loop stops on the first true result without
    /// a further step. On timeout, the test fails with Host.Show() as the message. Because done
    /// runs on every frame, a condition with side effects, such as Press, repeats until it ends.
    /// </summary>
    internal static void Until(System.Func<bool> done)
    {
        bool ok = false;
        for (int i = 0; i < 20000 && !(ok = done()); i++) Engine.Step();
        Assert.True(ok, Host.Show());
    }

    [Fact]
    public void AFriendlyIsPlayedToTheMatchCompletedScreen()
    {
        using (var game = Friendly())
        {
            // The saved target is one run below what must be scored, so the entrance text asks for
            // target + 1.
            int target = PlayerPrefs.GetInt("FTargetScore");
            Assert.Contains("TargetTxt: Need " + (target + 1) + " runs to win from 5 Overs", game.Screen);
            game.Run("press EntranceContinueBut");
            GameSceneUIManager panels = Find<GameSceneUIManager>();
            // Window 4 scores a six, as the press-time theory below checks.
            PressIn(game, 4);
            Assert.Contains("Ball1: 6", game.Screen);
            Assert.Contains("ScoreTxt: 6/ 0", game.Screen);
            Assert.Contains("Batsman1Txt: A Verma   6 (1)", game.Screen);
            // Window 0 gives a wicket caught off the ball.
            PressIn(game, 0);
            Until(() => panels.scoreCardUI.activeSelf);
            string card = game.Screen;
            Assert.Contains("ScoreCardRunsTxt: 6/ 1", card);
            Assert.Contains("Bat1Status: Caught Off ", card);
            Assert.Contains("Bowl5Name: ", card);
            // Takes the text after "Bat3Name: " and splits it on spaces. For example, "Ab Cd"
            // becomes ["Ab","Cd"], and the HUD check below expects "A Cd".
            string[] next = card.Split('\n').First(l => l.Contains("Bat3Name: ")).Split(": ")[1].Trim().Split(' ');
            game.Run("press ScoreCardContinueBut");
            Assert.Contains("Batsman1Txt: " + next[0][0] + " " + next[1] + "   0 (0)", game.Screen);
            // Balls left unpressed play out by themselves, and any wicket among them reopens the
            // scorecard. Press returns false, so this && keeps waiting after dismissing the
            // scorecard, until the next-over panel shows.
            Until(() => panels.nextOverUI.activeSelf || panels.scoreCardUI.activeSelf && Press(game, "ScoreCardContinueBut"));
            // Five overs are 30 balls, so 24 remain once the first over ends, and the 6 runs
            // already scored come off the need.
            Assert.Contains("MatchStatusTxt: Need " + (target + 1 - 6) + " Runs From 24 Balls.", game.Screen);
            Assert.Contains("NextBowlerTxt: ", game.Screen);
            Assert.False(PlayerPrefs.HasKey("LastOverPlayerIndex"));
            game.Run("press NextOverContinueBut");
            GameManager gm = Find<GameManager>();
            // Each ball is struck for six until the match ends.
            while (!gm.matchOver)
            {
                PressIn(game, 4);
                // Here !Press is true, so when the next-over panel shows, the wait ends right
                // after pressing its continue button.
                Until(() => gm.matchOver || Find<BallMovement>().ballisBowled || panels.nextOverUI.activeSelf && !Press(game, "NextOverContinueBut"));
            }
            // The six count is read before the completed screen because it sets the expected cash
            // and stats.
            int sixes = Find<MatchData>().matchSixCount;
            Until(() => panels.scoreCardUI.activeSelf);
            game.Run("press ScoreCardContinueBut", "wait 5");
            string done = game.Screen;
            Assert.Contains("MatchSummaryTxt: CSG Won by ", done);
            Assert.Contains("ManOfTheMatchTxt:  Man Of The Match    :   Arlo Wexley", done);
            // Expected cash is a fixed 7000 plus 100 per six; for example, 8 sixes give 7800.
            Assert.Equal(1000 + 5000 + 1000 + sixes * 100, PlayerPrefs.GetInt("Cash"));
            game.Run("press RewardBut", "wait 2");
            Assert.Contains("RewardButTxt: Continue", game.Screen);
            // Exactly one XP card of either kind is awarded.
            Assert.Equal(1, PlayerPrefs.GetInt("BattingXpCardCount") + PlayerPrefs.GetInt("BowlingXpCardCount"));
            // No fours were hit, since only windows 4 and 0 were used, and the opener's best is
            // the 6 made before the catch.
            Assert.Equal(new[] { 0, sixes, 1, sixes, 6 }, new[] { "Total4", "Total6", "TotalMatchWon", "Total6In5overs", "PlayerHS5" }.Select(k => PlayerPrefs.GetInt(k)));
            Assert.True(PlayerPrefs.GetFloat("HSRunRate") > 10);
            game.Run("press RewardBut", "wait 1");
            Assert.Contains("== FriendlyTeamSelect ==", game.Screen);
        }
    }

    /// <summary>Presses the button and answers false, for a wait that presses on the way.</summary>
    static bool Press(Game game, string button)
    {
        // Always answers false, so inside a wait it keeps waiting under && and ends the wait under
        // !.
        game.Run("press " + button);
        return false;
    }

    [Theory]
    [InlineData(-1, "0 or bowled")]
    [InlineData(0, "W")]
    [InlineData(1, "2")]
    [InlineData(2, "3")]
    [InlineData(3, "4")]
    [InlineData(4, "6")]
    [InlineData(8, "W")]
    [InlineData(9, "0")]
    public void ThePressTimeWithinTheBallGivesTheResult(int window, string result)
    {
        using (var game = Friendly())
        {
            game.Run("press EntranceContinueBut");
            // Window -1 presses no key, so the ball plays out by itself.
            if (window >= 0) PressIn(game, window);
            // The screen is read only once the first ball has been counted.
            Until(() => Find<MatchData>().CurrentOverBallscount == 1);
            PitchManager pitch = Find<PitchManager>();
            // Without a key, ballMissedTypeId 2 means a wicket and any other value means a dot
            // ball.
            if (window < 0) result = pitch.ballMissedTypeId == 2 ? "W" : "0";
            Assert.Contains("Ball1: " + result, game.Screen);
            // The expected status is "Bowled By" with no key, "Caught Off" for window 0 or missed
            // type 2, and "Bowled Off" otherwise, as with window 8.
            if (result == "W")
                Assert.Equal(window < 0 ? "Bowled By" : window == 0 || pitch.ballMissedTypeId == 2 ? "Caught Off" : "Bowled Off", Find<PlayerShotSelection>().currentwicketDownStatus);
        }
    }

    [Theory]
    [InlineData(21, 2, 1.2f, "Won", "CSG Won by 8 Wickets.")]
    [InlineData(12, 10, 3.1f, "Lost", "CSG Lost by 8 Runs.")]
    [InlineData(17, 4, 5f, "Lost", "CSG Lost by 3 Runs.")]
    [InlineData(20, 4, 5f, "Tie", "Match Tied")]
    [InlineData(20, 9, 4.5f, "", "")]
    public void TheChaseEndsOnPassingTheTargetAllOutOrTheLastOver(int score, int wickets, float overs, string result, string summary)
    {
        using (var game = Friendly())
        {
            MatchData md = Find<MatchData>();
            GameManager gm = Find<GameManager>();
            // With the target at 20, the rows work out as follows: 21 passes it with 2 down,
            // winning by 10 − 2 = 8 wickets; 12 all out loses by 8 runs; 17 after 5 overs loses by
            // 3; 20 after 5 overs ties; 20 with 9 down after 4.5 overs has not ended.
            md.target = 20;
            md.currentScore = score;
            md.wicketTown = wickets;
            md.overCompleted = overs;
            // CheckMatchOver is called straight away, with no ball played, so only the fields set
            // above decide the result.
            gm.CheckMatchOver();
            Assert.Equal(result != "", gm.matchOver);
            Assert.Equal((result == "Won", result == "Lost"), (gm.Won, gm.lost));
            // The summary is shown in runRatetxt and is checked only when the match is over.
            Assert.Equal(summary, result == "" ? "" : Find<GameUI>().runRatetxt.text);
        }
    }

    [Fact]
    public void OddRunsSwapTheStrikeAndTheSixthBallEndsTheOver()
    {
        using (var game = Friendly())
        {
            MatchData md = Find<MatchData>();
            PlayerShotSelection batting = Find<PlayerShotSelection>();
            int opener = md.currentBatsmans[0].id, partner = md.currentBatsmans[1].id, bowler = md.currentBowler.id;
            // An odd result swaps the strike, so the partner's id becomes the saved current
            // batsman.
            batting.UpdateCurrentBall("3");
            Assert.Equal(partner, PlayerPrefs.GetInt("FcurrentBatsmanId"));
            // Even runs keep the partner on strike: 3 + 4 × 2 = 11 runs after 5 balls.
            for (int i = 0; i < 4; i++) batting.UpdateCurrentBall("2");
            Assert.Equal((0, 5, 11), (md.currentOverCount, md.CurrentOverBallscount, md.currentScore));
            Assert.Equal("0.5", Find<GameUI>().currentOverTxt.text);
            // The sixth ball ends the over. The ball count resets to 0, overCompleted becomes 1,
            // the strike returns to the opener and a new bowler is saved.
            batting.UpdateCurrentBall("4");
            Assert.Equal((1, 0, 1f, 15), (md.currentOverCount, md.CurrentOverBallscount, md.overCompleted, md.currentScore));
            Assert.Equal(opener, PlayerPrefs.GetInt("FcurrentBatsmanId"));
            Assert.NotEqual(bowler, PlayerPrefs.GetInt("FCurrentBowlerId"));
            // The squad is read back from its saved XML file, so these checks cover what was
            // persisted and not just the in-memory state.
            SquadPlayer[] squad = new SquadListData().Load(game.File("Friendly_SquadList.xml")).squadPlayersList;
            // The opener made 3 from 1 ball and the partner made 8 + 4 = 12 from 5 balls.
            Assert.Equal((3, 1, 12, 5), (squad[0].runScored, squad[0].ballsTaken, squad[1].runScored, squad[1].ballsTaken));
            Assert.Equal((1f, 15), (squad.First(p => p.id == bowler).overs, squad.First(p => p.id == bowler).runsGave));
        }
    }

    [Fact]
    public void ALateKeyOnABowledBallLeavesItBowled()
    {
        using (var game = Friendly(2))
        {
            game.Run("press EntranceContinueBut");
            PlayerShotSelection batting = Find<PlayerShotSelection>();
            // With seed 2, the first ball takes a wicket with no key pressed, and the key is sent
            // only after that.
            Until(() => batting.playerOut);
            game.Run("key LeftArrow");
            Until(() => Find<MatchData>().CurrentOverBallscount == 1);
            Assert.Contains("Ball1: W", game.Screen);
            Assert.Contains("ScoreTxt: 0/ 1", game.Screen);
        }
    }

    [Fact]
    public void ContinueAtOnceAfterAnOverStartsOneBall()
    {
        using (var game = Friendly())
        {
            game.Run("press EntranceContinueBut");
            GameSceneUIManager panels = Find<GameSceneUIManager>();
            // Window 1 scores 2, so the six presses give an over of 12 runs.
            for (int i = 0; i < 6; i++) PressIn(game, 1);
            Until(() => panels.nextOverUI.activeSelf);
            // Pressing continue at once and waiting 8 s plays exactly one ball, and that unpressed
            // ball adds no runs and no wicket.
            game.Run("press NextOverContinueBut", "wait 8");
            Assert.Contains("OversTxt: 1.1", game.Screen);
            Assert.Contains("ScoreTxt: 12/ 0", game.Screen);
        }
    }

    [Fact]
    public void AWicketOnTheLastBallStandsOnTheFinalScorecard()
    {
        using (var game = Friendly(2))
        {
            game.Run("press EntranceContinueBut");
            GameSceneUIManager panels = Find<GameSceneUIManager>();
            BallMovement ball = Find<BallMovement>();
            // 29 scoring balls take the chase to its last ball, continuing through each over break
            // as it comes.
            for (int i = 0; i < 29; i++)
            {
                PressIn(game, 1);
                Until(() => ball.ballisBowled || panels.nextOverUI.activeSelf && !Press(game, "NextOverContinueBut"));
            }
            // A catch on the 30th ball must still be recorded, with the card showing 5.0 overs.
            PressIn(game, 0);
            Until(() => panels.scoreCardUI.activeSelf);
            Assert.Contains("ScoreCardOversTxt: 5.0", game.Screen);
            Assert.Contains("Bat1Status: Caught Off ", game.Screen);
        }
    }

    [Fact]
    public void OversCountOnACommaDecimalDevice()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        // German culture uses a comma as its decimal separator. The finally block restores the old
        // culture so other tests are unaffected.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            using (var game = Friendly())
            {
                MatchData md = Find<MatchData>();
                for (int i = 0; i < 5; i++) Find<PlayerShotSelection>().UpdateCurrentBall("2");
                // After five 2s the over fraction must read 0.5 and the match must still be
                // running.
                Assert.Equal((0, 5, 0.5f, 10, false), (md.currentOverCount, md.CurrentOverBallscount, md.overCompleted, md.currentScore, Find<GameManager>().matchOver));
            }
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    [Fact]
    public void TheShotMeterDrawsEverySegmentOfTheBall()
    {
        using (var game = Friendly())
        {
            game.Run("press EntranceContinueBut");
            BallMovement ball = Find<BallMovement>();
            Until(() => ball.shotPhaseStartTime > 0);
            ShotMeterUI meterUI = Find<ShotMeterUI>();
            // The meter is rebuilt only after the shot phase has started, because the segments
            // come from that ball's phases.
            meterUI.ShortmeterUICreation();
            // Each segment's second point lies to the right of its first, so every segment has a
            // positive width.
            Assert.All(meterUI.meterGameObjectsList.Select(l => l.GetComponent<LineRenderer>()), l => Assert.True(l.GetPosition(1).x > l.GetPosition(0).x));
        }
    }

    [Fact]
    public void AnElevenWithNoBowlerStillHasATargetToChase()
    {
        using (var game = new Game())
        {
            // Follows the Friendly path but stops on team select, so the squad can be changed
            // before the match.
            game.Run("wait 0.5", "type FirstName Asha", "type LastName Verma", "press OkBut", "wait 1", "press PlayBut", "wait 1", "press FriendlyBut", "wait 1", "press OkBut", "wait 1");
            // Rows 7 to 10 are CSG's bowlers, and the bench from row 11 holds none.
            for (int i = 7; i < 11; i++) game.Run("toggle Player" + i, "toggle Player" + (i + 4), "press SwapBut", "wait 1");
            game.Run("press OkBut", "wait 1", "press PlayBut", "wait 1");
            // Even with no bowler in the eleven, a positive chase target must still be saved.
            Assert.True(PlayerPrefs.GetInt("FTargetScore") > 0, game.Screen);
        }
    }

    /// <summary>TournamentTests' entered tournament, 10 overs, with the given purchases, on the schedule.</summary>
    static Game Tournament(params string[] purchases)
    {
        // Random is reseeded after entering the tournament, so the scheduled match plays the same
        // way each run.
        Game game = TournamentTests.Entered(100000);
        Random.InitState(1);
        game.Run("press OkBut", "press TourPurchaseOkBut", "wait 1");
        // The given purchases are pressed between the purchase confirmation and the schedule.
        game.Run(purchases);
        game.Run("wait 2", "press OkBut", "wait 1");
        return game;
    }

    /// <summary>Plays the scheduled match as one over of six 2s, from 12 runs short of the target.</summary>
    static void TieInOneOver(Game game)
    {
        game.Run("press PlayBut", "wait 1", "press OkBut", "wait 1", "press EntranceContinueBut");
        MatchData md = Find<MatchData>();
        // One over, 12 runs short: six window-1 balls score exactly 12, leaving the score level
        // with the target, which ties the match, as in the chase theory.
        md.totalOvers = 1;
        md.currentScore = md.target - 12;
        for (int i = 0; i < 6; i++) PressIn(game, 1);
        Assert.True(Find<GameManager>().matchOver, game.Screen);
    }

    [Fact]
    public void ATiedLeagueMatchIsADrawInThePointsTable()
    {
        using (var game = Tournament())
        {
            // The opponent's draw count is read before the match, because its row may already hold
            // draws.
            int opp = PlayerPrefs.GetInt("TOppTeamIndex");
            int draws = new TourPointTableListData().Load(game.File("PointsTable.xml")).pointsTableList[opp].draw;
            TieInOneOver(game);
            TourPointsTable[] table = new TourPointTableListData().Load(game.File("PointsTable.xml")).pointsTableList;
            // Row 0 gets its first draw and one point for it.
            Assert.Equal((1, 1), (table[0].draw, table[0].points));
            Assert.Equal(draws + 1, table[opp].draw);
        }
    }

    [Fact]
    public void ATiedQualifierPutsOutTheLowerPlacedTeam()
    {
        using (var game = Tournament())
        {
            // DK tops the table and CSG comes second, so DK (1) is the opponent in Qualifier1.
            var save = new SavePointsTableData();
            // DK wins four matches and CSG wins three, which gives the table order needed for
            // Qualifier1.
            foreach (string opp in new[] { "GW", "KT", "PP", "MN" }) save.SaveData("DK", opp, "Won", 150, 100, game.File("PointsTable.xml"));
            foreach (string opp in new[] { "GW", "KT", "PP" }) save.SaveData("CSG", opp, "Won", 150, 100, game.File("PointsTable.xml"));
            PlayerPrefs.SetInt("TournamentLeagueMatchCount", 9);
            // The saved opponent is cleared, and the restart sets it again from the table to index
            // 1, as asserted below.
            PlayerPrefs.DeleteKey("TOppTeamIndex");
            game.Start();
            game.Run("press PlayBut", "wait 1", "press TournamentBut", "press ContiueBut", "wait 1");
            Assert.Contains("MatchTypeTxt: Qualifier1", game.Screen);
            Assert.Equal(1, PlayerPrefs.GetInt("TOppTeamIndex"));
            TieInOneOver(game);
            Until(() => Find<GameSceneUIManager>().scoreCardUI.activeSelf);
            game.Run("press ScoreCardContinueBut", "wait 5");
            // A tie in the qualifier counts as a loss for the lower-placed side.
            Assert.Contains("MatchSummaryTxt: Tournament Lost", game.Screen);
        }
    }

    [Fact]
    public void AContractEndsWithNoEnergyFile()
    {
        using (var game = Tournament("press Crystal 0", "press BuyMatchBut"))
        {
            game.Run("press PlayBut", "wait 1", "press OkBut", "wait 1", "press EntranceContinueBut");
            // The energy file is deleted in the middle of the match, before the forfeit ends the
            // contract.
            File.Delete(game.File("TourEnergy.xml"));
            game.Run("press PauseBut", "press ForfeitBut", "press ForfeitOkBut", "wait 1");
            // The contract list must come out empty even though the energy file is gone.
            Assert.Empty(new ContractPlayerListData().Load(game.File("TContractPlayers.xml")).contractPlayerList);
        }
    }
}
