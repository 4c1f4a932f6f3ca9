/*
 * Builds the tournament schedule scene on one canvas. It holds TournamentMatchScheduleUI, the
 * points-table simulation, a palette, team images, a ten-row points table and a most-runs list of
 * five. A PlayOffUI shares the table and the schedule UI. Each table row has one text per entry of
 * Columns, in that order, so child 0 is the position.
 */
using UnityEngine;
using UnityEngine.UI;

public static class TournamentMatchScheduleScene
{
    static readonly string[] Columns = { "Pos", "Team", "Pts", "P", "W", "L", "D", "NRR" };

    [Scene("TournamentMatchSchedule")]
    public static void Make()
    {
        // The schedule wakes before the simulation, which asks it for the next opponent.
        GameObject canvas = Build.Object("TournamentMatchSchedule_Canvas");
        TournamentMatchScheduleUI ui = canvas.AddComponent<TournamentMatchScheduleUI>();
        Build.Add<PointsTableSimulation>("PointsTableSimulation");
        Palette.Make();

        ui.matchTypeTxt = Build.Text("MatchTypeTxt", canvas);
        ui.myTeamImg = Build.Image("MyTeamImg", canvas);
        ui.oppTeamImg = Build.Image("OppTeamImg", canvas);
        ui.backBut = Build.Button("BackBut", canvas, ui.BackBut).gameObject;
        Build.Button("PlayBut", canvas, ui.PlayBut);
        ui.backGroundImages = new[] { Build.Image("BackGround", canvas) };

        GameObject table = Build.Object("PointsTable", canvas);
        ui.pointsTableTeams = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            GameObject row = ui.pointsTableTeams[i] = Build.Object("Row" + (i + 1), table, typeof(Image));
            foreach (string column in Columns) Build.Text(column, row);
            // This fills in the position column in advance: row 1 shows "1" and row 10 shows "10",
            // while the other columns start empty.
            row.transform.GetChild(0).GetComponent<Text>().text = (i + 1).ToString();
        }

        GameObject mostRuns = Build.Object("MostRuns", canvas);
        ui.playerTotalRunsTxt = Build.Text("PlayerTotalRunsTxt", mostRuns);
        ui.playerTotalsixTxt = Build.Text("PlayerTotalSixTxt", mostRuns);
        ui.tournamentMostRunsPlayersListTxt = new Text[5];
        for (int i = 0; i < 5; i++) ui.tournamentMostRunsPlayersListTxt[i] = Build.Text("MostRuns" + (i + 1), mostRuns);

        PlayOffUI playOff = Build.Add<PlayOffUI>("PlayOff", canvas);
        playOff.tourMtchSched = ui;
        playOff.pointsTable = table;
        // A bare sprite named TBD, created directly rather than taken from an asset.
        playOff.tbdSpr = new Sprite { name = "TBD" };
        playOff.fixtureSpr = new Image[8];
        // Two images per fixture, A and B, in playoff order: qualifier 1, eliminator, qualifier 2,
        // final; indices 6 and 7 belong to the final.
        string[] fixtures = { "Qualifier1A", "Qualifier1B", "EliminatorA", "EliminatorB", "Qualifier2A", "Qualifier2B", "FinalA", "FinalB" };
        for (int i = 0; i < 8; i++) playOff.fixtureSpr[i] = Build.Image(fixtures[i], playOff.gameObject);
    }
}
