/// <summary>
/// Builds the help screen: a title text and a back button that calls HelpUI.BackBut.
/// </summary>
public static class HelpScene
{
    [Scene("Help")]
    public static void Make()
    {
        HelpUI ui = Build.Add<HelpUI>("HelpUI");
        Build.Text("Title", null, "Help");
        Build.Button("BackBut", null, ui.BackBut);
    }
}
