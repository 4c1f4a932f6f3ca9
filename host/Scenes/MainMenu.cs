using UnityEngine;

public static class MainMenuScene
{
    [Scene("MainMenu")]
    public static void Make()
    {
        Build.Text("Placeholder", null, "MainMenu");
    }
}
