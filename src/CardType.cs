/// <summary>
/// Upgrade cards; UpgradeUI stores a held card as its index + 1.
/// </summary>
public enum CardType
{
    Batting = 1,
    Bowling = 2,
    Batting_Bonus = 3,
    Bowling_Bonus = 4
}
