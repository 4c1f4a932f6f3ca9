public static class CampaignNewsScene
{
    /// <summary>The news of the current campaign match: title, body, season year and Skip.</summary>
    [Scene("CampaignNews")]
    public static void Make()
    {
        CamPaignNewsUI ui = Build.Add<CamPaignNewsUI>("CamPaignNewsUI");
        ui.newsTitleTxt = Build.Text("NewsTitle", ui.gameObject);
        ui.newsContentTxt = Build.Text("NewsContent", ui.gameObject);
        ui.year = Build.Text("Year", ui.gameObject);
        Build.Button("SkipBut", ui.gameObject, ui.SkipBut);
    }
}
