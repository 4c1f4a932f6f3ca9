/*
 * Builds the friendly-match schedule screen: both team logos, a day/night choice, and a play
 * button calling PlayBut.
 */
using UnityEngine;
using UnityEngine.UI;

public static class FriendlyMatchScheduleScene
{
    [Scene("FriendlyMatchSchedule")]
    public static void Make()
    {
        FriendlyMatchScheduleUI ui = Build.Add<FriendlyMatchScheduleUI>("FriendlyMatchScheduleUI");
        ui.playerTeam = Build.Image("PlayerTeamLogo");
        ui.oppTeam = Build.Image("OppTeamLogo");
        // Day or night, one of the two always on.
        ToggleGroup time = Build.Add<ToggleGroup>("MatchTime");
        ui.day = Build.Toggle("Day", time.gameObject, null, true);
        ui.night = Build.Toggle("Night", time.gameObject, null);
        // allowSwitchOff keeps its default false, so Host.Toggle on the lit choice leaves it on.
        ui.day.group = ui.night.group = time;
        Build.Button("PlayBut", null, ui.PlayBut);
    }
}
