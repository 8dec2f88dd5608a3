/// <summary>
/// Button kinds; Host keys buttons by name and stacks them by ordinal.
/// </summary>
public enum Status
{
    Play_quick_match,
    Quick_Match,
    Play_tounament,
    Tournament,
    Back,
    New_tounament,
    Setting,
    Rating,
    MoreGames,
    Helps,
    AdFree,
    Ground_1,
    Ground_2
}
