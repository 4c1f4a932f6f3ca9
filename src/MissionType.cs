/// <summary>
/// Campaign objective kinds, as stored in CampaignObjectives.xml (objId).
/// </summary>
public static class MissionType
{
    public const int FIRST_CHASEDOWN = 0;
    public const int PARTICULAR_BATSMAN_PAIR = 1;
    public const int RUN_CHASE = 2;
    public const int SIX_HITTING = 3;
    public const int DONT_LOSE_WICKET = 4;
}
