/// <summary>
/// The game modes SquadManager builds squads for (see GameMode_UI.gameMode).
/// </summary>
public enum GameType
{
    FriendlyMatch = 1,
    Tournament = 3
}
