/// <summary>
/// Builds the Credits screen: its CreditsUI, a title, and back and follow-us buttons calling it.
/// </summary>
public static class CreditsScene
{
    [Scene("Credits")]
    public static void Make()
    {
        CreditsUI ui = Build.Add<CreditsUI>("CreditsUI");
        Build.Text("Title", null, "Credits");
        Build.Button("BackBut", null, ui.BackBut);
        Build.Button("FollowUsBut", null, ui.FollowUsBut);
    }
}
