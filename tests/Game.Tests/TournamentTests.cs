/*
 * Plays the tournament mode through scripted input, checking the entry fee, contract purchases and
 * prices, the points table and its simulated fixtures, the most-runs list and the playoff stages.
 * Entered, Scheduled and Playoffs build on one another, each leaving the game at a later point,
 * and Match plays or forfeits the current fixture. Results are read from PlayerPrefs, from the XML
 * files under game.File and from the text in game.Screen. Several tests rewrite a saved file or
 * PlayerPrefs and then call game.Start, so the tournament is resumed from that saved state through
 * Continue Tournament.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The tournament from MainMenu: entry fee, contracts, schedule, matches, playoffs.</summary>
public class TournamentTests
{
    /// <summary>A first start, then MainMenu, Play, Tournament with the given cash.</summary>
    internal static Game Entered(int cash)
    {
        var game = new Game();
        // The first start asks for a name before OkBut. Cash is set after that, so the entry fee
        // is charged from a known amount.
        game.Run("wait 0.5", "type FirstName Asha", "type LastName Verma", "press OkBut", "wait 1");
        PlayerPrefs.SetInt("Cash", cash);
        game.Run("press PlayBut", "wait 1", "press TournamentBut", "wait 1");
        return game;
    }

    /// <summary>A 10-over tournament entered, no contracts, on the schedule.</summary>
    static Game Scheduled()
    {
        Game game = Entered(25000);
        // OkBut keeps the default format, TourPurchaseOkBut pays the 25,000 fee, and the last
        // OkBut leaves the contract screen without buying anyone.
        game.Run("press OkBut", "press TourPurchaseOkBut", "wait 1", "press OkBut", "wait 1");
        return game;
    }

    static string Scene { get { return SceneManager.GetActiveScene().name; } }

    /// <summary>Plays the scheduled match: a forfeit, or a win from one run short of the target.</summary>
    static void Match(Game game, bool win)
    {
        game.Run("press PlayBut", "wait 1", "press OkBut", "wait 1", "press EntranceContinueBut");
        // A forfeit goes through the pause menu and returns straight away.
        if (!win) { game.Run("press PauseBut", "press ForfeitBut", "press ForfeitOkBut", "wait 1"); return; }
        MatchData md = Object.FindObjectOfType<MatchData>();
        // Setting the score one past the target lets the match end as a win without playing any
        // balls.
        md.currentScore = md.target + 1;
        GameObject card = Object.FindObjectOfType<GameSceneUIManager>().scoreCardUI;
        // Steps frames until the score card is active, giving up after 5000 steps.
        for (int i = 0; i < 5000 && !card.activeSelf; i++) Engine.Step();
        game.Run("press ScoreCardContinueBut", "wait 5", "press RewardBut", "wait 2", "press RewardBut", "wait 1");
    }

    static string[] Rows(Game game)
    {
        // One string per points-table row, with its texts joined by spaces, so a row ends with
        // points, played, won, lost, draw and net run rate.
        return Object.FindObjectOfType<TournamentMatchScheduleUI>().pointsTableTeams
            .Select(r => string.Join(" ", r.GetComponentsInChildren<UnityEngine.UI.Text>().Select(t => t.text))).ToArray();
    }

    [Fact]
    public void TheEntryFeeIsTakenOnlyWithEnoughCash()
    {
        using (var game = Entered(30000))
        {
            // The 20-over entry costs 50,000. With 30,000 the prompt asks for the 20,000 missing,
            // and no points table is written.
            game.Run("toggle Overs20", "press OkBut");
            Assert.Contains("TourEntryFeezTxt: 50,000", game.Screen);
            game.Run("press TourPurchaseOkBut");
            Assert.Contains("RemainCashTxt: Need 20,000", game.Screen);
            Assert.False(File.Exists(game.File("PointsTable.xml")));
            // The 10-over entry costs 25,000, leaving 5000. It stores 10 as the match format and
            // creates the points and high-score files.
            game.Run("press NoCashUICancelBut", "press TourPurchaseCancelBut", "toggle Overs10", "press OkBut");
            Assert.Contains("TourEntryFeezTxt: 25,000", game.Screen);
            game.Run("press TourPurchaseOkBut", "wait 1");
            Assert.Equal("PlayerPurchase", Scene);
            Assert.Equal(5000, PlayerPrefs.GetInt("Cash"));
            Assert.Equal(10f, PlayerPrefs.GetFloat("TournamentMatchFormat"));
            Assert.True(File.Exists(game.File("PointsTable.xml")) && File.Exists(game.File("TourHighScore.xml")));
        }
    }

    [Fact]
    public void ContractsAreBoughtForAMatchOrTheTournamentUpToFour()
    {
        using (var game = Entered(25000))
        {
            // All 25,000 went on the fee, so a 50,000 Crystal match contract asks for the full
            // 50,000.
            game.Run("press OkBut", "press TourPurchaseOkBut", "wait 1", "press Crystal 0", "press BuyMatchBut");
            Assert.Contains("CashNotAva_ReqCashTxt: Need 50,000", game.Screen);
            PlayerPrefs.SetInt("Cash", 2000000);
            // Crystal 0 is bought twice: for one match at 50,000 and for the tournament at
            // 440,000. That leaves 1,510,000, shown with the grouping 15,10,000.
            game.Run("press CashNotAvaUI_CancelBut", "press BuyMatchBut", "wait 0.1", "press Crystal 0", "press BuyTournamentBut", "wait 0.1");
            Assert.Equal(2000000 - 50000 - 440000, PlayerPrefs.GetInt("Cash"));
            Assert.Contains("PlayerPurchaseTxt: 15,10,000", game.Screen);
            // With a Gold and a Legends match contract added, four are held, so a fifth must show
            // the max message and charge nothing.
            game.Run("press GoldBut", "wait 0.1", "press Gold 0", "press BuyMatchBut", "wait 0.1", "press LegendsBut", "wait 0.1", "press Legends 0", "press BuyMatchBut", "wait 0.1");
            int cash = PlayerPrefs.GetInt("Cash");
            game.Run("press Legends 0", "press BuyMatchBut", "wait 0.1");
            Assert.Contains("MaxPlayerPurchasedTxt: Max players purchased", game.Screen);
            Assert.Equal(cash, PlayerPrefs.GetInt("Cash"));
            ContractPlayer[] contracts = new ContractPlayerListData().Load(game.File("TContractPlayers.xml")).contractPlayerList;
            // Contract periods in purchase order: the tournament contract runs 13, each match
            // contract 1.
            Assert.Equal(new[] { 1, 13, 1, 1 }, contracts.Select(c => c.contractPeriod));
            game.Run("wait 2", "press PlayerPurchase_CancelBut", "press OkBut", "wait 1");
            Assert.Equal("TournamentMatchSchedule", Scene);
        }
    }

    [Fact]
    public void ContractPricesGoByTierAllRoundersAndLeagueMatchesLeft()
    {
        using (var game = Entered(25000))
        {
            game.Run("press OkBut", "press TourPurchaseOkBut");
            // Set before the contract screen loads, so its prices see three league matches as
            // played.
            PlayerPrefs.SetInt("TournamentLeagueMatchCount", 3);
            game.Run("wait 1");
            // For each card: the tier (first word of its name), the role text from child 5, and
            // the match and tournament rates. Distinct drops the repeated cards.
            var prices = Engine.AllComponents<PurChaseCard>().Select(c => (c.name.Split(' ')[0], c.transform.GetChild(5).GetComponent<UnityEngine.UI.Text>().text, c.playerRates[0], c.playerRates[1])).Distinct().ToList();
            // One match: 50,000 for Crystal, half as much again a tier up, 1.4 times for an all-rounder;
            // the tournament: the 8 matches left, less 20 % times 8/11, the share of the 11 matches still to come.
            Assert.Contains(("Crystal", "Batsman", 50000, 341819), prices);
            // For the Crystal batsman, 8 × 50,000 = 400,000, times 1 − 0.2 × 8/11 gives about
            // 341,818.2, rounded up to 341,819. The all-rounder's 70,000 gives 478,546 the same
            // way.
            Assert.Contains(("Crystal", "AllRounder", 70000, 478546), prices);
            Assert.Contains(("Gold", "Bowler", 75000, 512728), prices);
            Assert.Contains(("Legends", "AllRounder", 140000, 957091), prices);
        }
    }

    [Fact]
    public void ATierSwitchKeepsTheCardRowInPlaceOnACentredCanvas()
    {
        using (var game = Entered(25000))
        {
            game.Run("press OkBut", "press TourPurchaseOkBut", "wait 1");
            // A screen-space canvas sits at the centre of the screen.
            GameObject.Find("BuyAuctionPlayers_Canvas").transform.localPosition = new Vector3(512, 384, 0);
            // MainParent holds the card row. After GoldBut its y and z must not change, while x
            // may move.
            Transform row = GameObject.Find("MainParent").transform;
            Vector3 before = row.localPosition;
            game.Run("press GoldBut", "wait 0.1");
            Assert.Equal((before.y, before.z), (row.localPosition.y, row.localPosition.z));
        }
    }

    [Fact]
    public void TheScheduleSimulatesTheOtherFixturesAndAMatchAddsMine()
    {
        using (var game = Scheduled())
        {
            // Index 0 is my own team, so the stored opponent must be another team.
            int opp = PlayerPrefs.GetInt("TOppTeamIndex");
            Assert.NotEqual(0, opp);
            Assert.Contains("MatchTypeTxt: League", game.Screen);
            Assert.Contains("[image MyTeamImg] 00_CSG", game.Screen);
            Assert.Contains("[image OppTeamImg] " + TeamLogo(opp), game.Screen);
            TourPointsTable[] table = new TourPointTableListData().Load(game.File("PointsTable.xml")).pointsTableList;
            // Before my first match the simulated fixtures add up to 8 matches played across the
            // table, none of them mine.
            Assert.Equal(8, table.Sum(t => t.matchPlayed));
            Assert.All(table, t => Assert.Equal(2 * t.won + t.draw, t.points));
            Assert.Equal(0, table[0].matchPlayed);
            // A simulated score is 70 % of the squad's strength share (clubs near 160 of 200) and up to 58 for luck.
            Assert.All(table.SelectMany(t => t.oppTeams.Take(t.matchPlayed)), o => Assert.InRange(o.teamScore, 100, 175));
            // The table is ordered by points and then by net run rate, both descending. Each of
            // the ten shown rows must end with that team's figures.
            var shown = table.OrderByDescending(t => t.points).ThenByDescending(t => t.netRunRate).ToList();
            string[] rows = Rows(game);
            for (int i = 0; i < 10; i++)
                Assert.EndsWith(" " + shown[i].points + " " + shown[i].matchPlayed + " " + shown[i].won + " " + shown[i].lost + " " + shown[i].draw + " " + shown[i].netRunRate, rows[i]);
            // The runs are the last word of each most-runs line and must already be sorted from
            // high to low.
            int[] runs = Object.FindObjectOfType<TournamentMatchScheduleUI>().tournamentMostRunsPlayersListTxt.Select(t => int.Parse(t.text.Split(' ').Last())).ToArray();
            Assert.Equal(runs.OrderByDescending(r => r), runs);

            Match(game, false);
            Assert.Equal("TournamentMatchSchedule", Scene);
            // After a forfeit my row shows 0 points, 1 played, 1 lost and - for the run rate.
            Assert.Contains(rows = Rows(game), r => r.Contains("Chennai Super Giants 0 1 0 1 0 -"));
            game.Run("press PlayBut", "wait 1");
            Assert.Contains("EnergyTxt0: ", game.Screen);
            game.Run("press BackBut", "wait 1", "press BackBut", "wait 1", "press TournamentBut");
            // Coming back offers Continue or New Tournament. Continue restores the same rows,
            // while RematchBut starts over and deletes the points table.
            Assert.Contains("ContiueButTxt: Continue Tournament\n  ReButTxt: New Tournament", game.Screen);
            game.Run("press ContiueBut", "wait 1");
            Assert.Equal(rows, Rows(game));
            game.Run("press BackBut", "wait 1", "press TournamentBut", "press RematchBut", "wait 1");
            Assert.Equal("TournamentNewStart", Scene);
            Assert.False(File.Exists(game.File("PointsTable.xml")));
        }
    }

    [Fact]
    public void PointsAreTwoForAWinOneForADrawAndTheRunRateCoversEveryMatch()
    {
        using (var game = Scheduled())
        {
            string path = game.File("PointsTable.xml");
            var save = new SavePointsTableData();
            // Won 150–120, drew 100–100, lost 90–95: points are 2 + 1 = 3, and the net run rate is
            // (340 − 315) / (3 × 10) = 0.833.
            save.SaveData("CSG", "DK", "Won", 150, 120, path);
            save.SaveData("CSG", "GW", "Draw", 100, 100, path);
            save.SaveData("CSG", "KT", "Lost", 90, 95, path);
            TourPointsTable[] table = new TourPointTableListData().Load(path).pointsTableList;
            Assert.Equal((3, 3, 1, 1, 1, 0.833f), (table[0].points, table[0].matchPlayed, table[0].won, table[0].lost, table[0].draw, table[0].netRunRate));
            // The simulated fixtures: each side holds the other's score, and its rate covers all its matches.
            foreach (TourPointsTable t in table.Skip(1))
            {
                OppTeams[] played = t.oppTeams.Take(t.matchPlayed).ToArray();
                if (played.Length > 0)
                    Assert.Equal((played.Sum(o => o.teamScore) - played.Sum(o => o.oppTeamScore)) / (played.Length * 10.0), t.netRunRate, 3);
                foreach (OppTeams o in played)
                    Assert.Contains(table.Single(x => x.teamName == o.oppTeamName).oppTeams, m => m.oppTeamName == t.teamName && m.teamScore == o.oppTeamScore && m.oppTeamScore == o.teamScore);
            }
        }
    }

    [Fact]
    public void MostRunsListsPlayersWhoseFirstNameWasEmptied()
    {
        using (var game = Scheduled())
        {
            // As the squad-names screen saves a name whose first name field was emptied: " Kestmore".
            string path = game.File("PlayerCustomName.xml");
            PlayerCustomNameListData names = new PlayerCustomNameListData().Load(path);
            // Keeps only the second word of each name, behind a leading space. The old file is
            // deleted and the names are saved again.
            foreach (PlayerCustomName p in names.customPlayersList) p.playerName = " " + p.playerName.Split(' ')[1];
            File.Delete(path);
            names.Save(path);
            // Restarting makes the game read the rewritten names when the tournament is continued.
            game.Start();
            game.Run("press PlayBut", "wait 1", "press TournamentBut", "press ContiueBut", "wait 1");
            // A capitalised surname, two spaces, then the runs.
            Assert.Matches("MostRuns1: [A-Z][a-z]+  [0-9]+", game.Screen);
        }
    }

    /// <summary>My team (CSG) three wins up, TournamentLeagueMatchCount set to 9 by hand, then
    /// Continue Tournament after a new start: the playoffs' first stage.</summary>
    static Game Playoffs()
    {
        Game game = Scheduled();
        var save = new SavePointsTableData();
        // Three 150–100 wins for CSG are written straight into the points table.
        foreach (string opp in new[] { "DK", "GW", "KT" }) save.SaveData("CSG", opp, "Won", 150, 100, game.File("PointsTable.xml"));
        PlayerPrefs.SetInt("TournamentLeagueMatchCount", 9);
        // With TOppTeamIndex deleted, no opponent is stored when the restarted game reopens the
        // schedule.
        PlayerPrefs.DeleteKey("TOppTeamIndex");
        game.Start();
        game.Run("press PlayBut", "wait 1", "press TournamentBut", "press ContiueBut", "wait 1");
        return game;
    }

    static string TeamLogo(int index)
    {
        // The name of the team-logo sprite at a team index. Index 0 is 00_CSG, as the schedule
        // screen shows.
        return Resources.LoadAll("Textures/TeamLogo", typeof(Sprite))[index].name;
    }

    [Fact]
    public void PlayoffStagesMoveOnAsTheMatchesEnd()
    {
        using (var game = Playoffs())
        {
            string screen = game.Screen;
            Assert.Contains("MatchTypeTxt: Qualifier1", screen);
            Assert.DoesNotContain("Team: ", screen);
            // Qualifier 1 pairs me with the stored opponent, while Qualifier 2 and both final
            // slots read TBD.
            foreach (string slot in new[] { "Qualifier1A] 00_CSG", "Qualifier1B] " + TeamLogo(PlayerPrefs.GetInt("TOppTeamIndex")), "Qualifier2A] TBD", "FinalA] TBD", "FinalB] TBD" })
                Assert.Contains("[image " + slot, screen);
            // Qualifier1 lost: GameManager moves the stage to the Eliminator's side, whose winner I meet in Qualifier2.
            Match(game, false);
            Assert.Contains("MatchTypeTxt: Qualifier2", game.Screen);
            Assert.Contains("[image Qualifier2A] 00_CSG", game.Screen);
            Assert.Contains("[image Qualifier2B] " + TeamLogo(PlayerPrefs.GetInt("TOppTeamIndex")), game.Screen);
            // Winning Qualifier 2 puts me in the final's B slot.
            Match(game, true);
            Assert.Contains("MatchTypeTxt: Final", game.Screen);
            Assert.Contains("[image FinalB] 00_CSG", game.Screen);
            // A lost final ends the tournament: the game is back at GameMode, the points table is
            // deleted and TWon stays 0.
            Match(game, false);
            Assert.Equal("GameMode", Scene);
            Assert.False(File.Exists(game.File("PointsTable.xml")));
            Assert.Equal(0, PlayerPrefs.GetInt("TWon"));
        }
    }

    [Fact]
    public void AWonFinalLeadsToTournamentWonAndCountsInStats()
    {
        using (var game = Playoffs())
        {
            // Winning Qualifier 1 goes straight to the final and skips Qualifier 2.
            Match(game, true);
            Assert.Contains("MatchTypeTxt: Final", game.Screen);
            Match(game, true);
            Assert.Equal("TournamentWon", Scene);
            Assert.Equal(1, PlayerPrefs.GetInt("TWon"));
            // The stats screen counts the tournament won.
            game.Run("wait 8", "press ContinueBut", "wait 1", "press StatsBut", "wait 1");
            Assert.Contains("TournamentsWon: 1", game.Screen);
        }
    }

    [Fact]
    public void FourContractsFromOneTeamStillLeaveItAFullSide()
    {
        // 250,000 covers the 25,000 fee and four 50,000 Crystal match contracts.
        using (var game = Entered(250000))
        {
            // Crystal 5 is DK's first card; each one bought leaves the card to DK's next player.
            game.Run("press OkBut", "press TourPurchaseOkBut", "wait 1");
            for (int i = 0; i < 4; i++) game.Run("press Crystal 5", "press BuyMatchBut", "wait 0.1");
            // This seed has DK play one of the simulated fixtures; then DK is my opponent.
            Random.InitState(1);
            game.Run("wait 2", "press OkBut", "wait 1");
            // Row 1, DK, must have played a simulated fixture after losing four players to
            // contracts.
            Assert.NotEqual(0, new TourPointTableListData().Load(game.File("PointsTable.xml")).pointsTableList[1].matchPlayed);
            PlayerPrefs.SetInt("TOppTeamIndex", 1);
            game.Start();
            game.Run("press PlayBut", "wait 1", "press TournamentBut", "press ContiueBut", "wait 1", "press PlayBut", "wait 1");
            // DK must still field 11 players, with 5 substitutes.
            Assert.Equal((11, 5), (SquadManager.oppTeamSquad.Count, SquadManager.oppTeamSubstitute.Count));
        }
    }
}
