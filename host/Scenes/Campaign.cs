using UnityEngine;
using UnityEngine.UI;

public static class CampaignScene
{
    /// <summary>
    /// The level picker: 36 level buttons in three panels of twelve under the sliding parent, each
    /// with the children CamPaignUI reads (1 colour, 2 objective icon, 4 number), the objective
    /// textures and colours by objective kind, and one radio dot per panel.
    /// </summary>
    [Scene("Campaign")]
    public static void Make()
    {
        Build.Add<CamPaignManager>("CamPaignManager");
        GameObject canvas = Build.Object("Canvas");
        CamPaignUI ui = Build.Add<CamPaignUI>("CamPaignUI", canvas);
        ui.parent = Build.Object("Panels", canvas);
        ui.campaignParent = new GameObject[3];
        ui.selectedRadio = Build.Object("SelectedRadio", canvas);
        for (int p = 0; p < 3; p++)
        {
            ui.campaignParent[p] = Build.Object("Panel" + (p + 1), ui.parent);
            for (int i = p * 12; i < p * 12 + 12; i++)
            {
                int level = i + 1;
                GameObject but = Build.Button("Level" + level, ui.campaignParent[p], () => ui.CamPaignBut(level)).gameObject;
                Build.Image("Frame", but);
                Build.Image("Colour", but);
                Build.Object("Objective", but, typeof(Image), typeof(MatInstance));
                Build.Image("Shine", but);
                Build.Text("Number", but);
            }
            Build.Image("On", Build.Object("Radio" + (p + 1), ui.selectedRadio));
        }
        string[] kinds = { "ChaseDown", "BatsmanRuns", "MinimumScore", "Sixes", "Wickets" };
        ui.objectiveTextures = new Texture[kinds.Length];
        for (int k = 0; k < kinds.Length; k++) ui.objectiveTextures[k] = new Texture2D(1, 1) { name = kinds[k] };
        ui.camPaignColors = new[] { new Color(1f, 0.6f, 0f), new Color(0.2f, 0.5f, 1f), new Color(0.2f, 0.8f, 0.3f), new Color(0.7f, 0.3f, 0.9f), new Color(0.9f, 0.2f, 0.2f) };
        ui.lockColor = new Color(0.5f, 0.5f, 0.5f);
        ui.lockImg = new Texture2D(1, 1) { name = "Lock" };
        ui.movementCurve = Build.Rise(1f);
        Build.Button("BackBut", canvas, ui.BackBut);
    }
}
