/// <summary>
/// Values of GameMode_UI.gameMode: 1 friendly, 2 campaign, 3 tournament.
/// </summary>
public enum GameMode
{
    CUSTOM_MODE = 1,
    Normal = 1,
    Advance = 2,
    Campaign = 2,
    Elite = 3,
    TOUR_MODE = 3
}
