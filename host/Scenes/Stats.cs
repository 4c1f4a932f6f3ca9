/*
 * Builds the stats screen: one row object per figure under StatsObj, each holding a text named
 * after its figure, plus a back button.
 */
using UnityEngine;

public static class StatsScene
{
    // In the order StatsUI fills its texts.
    static readonly string[] Figures = { "Fours", "Sixes", "SixesIn5Overs", "SixesIn10Overs", "SixesIn20Overs",
        "HighScore5Overs", "HighScore10Overs", "HighScore20Overs", "MatchesWon", "MatchesLost", "TournamentsWon", "BestRunRate" };

    [Scene("Stats")]
    public static void Make()
    {
        StatsUI ui = Build.Add<StatsUI>("StatsUI");
        ui.statsObj = Build.Object("StatsObj");
        foreach (string figure in Figures)
            Build.Text(figure, Build.Object(figure + "Row", ui.statsObj));
        Build.Button("BackBut", null, ui.BackBut);
    }
}
