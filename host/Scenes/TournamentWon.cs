public static class TournamentWonScene
{
    /// <summary>The cup won (tournament final or the campaign's last level): Continue after its wait.</summary>
    [Scene("TournamentWon")]
    public static void Make()
    {
        TourWonUI ui = Build.Add<TourWonUI>("TourWonUI");
        ui.continueBut = Build.Button("ContinueBut", ui.gameObject, ui.ContinueBut).gameObject;
    }
}
