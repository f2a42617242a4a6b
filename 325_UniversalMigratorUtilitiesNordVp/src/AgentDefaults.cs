/*
 * Holds the default rotation timings and the region-matching patterns. Rotation waits a one-hour
 * base plus a random offset of up to one hour, so Rotate_From is one hour and Rotate_Till is two
 * hours. Regions collects the five region patterns.
 */
namespace UniversalMigrator.Utilities.NordVpn;

public static class AgentDefaults
{
    public static TimeSpan Rotate_Base => TimeSpan.FromHours(1);
    public static TimeSpan Rotate_Offset => TimeSpan.FromHours(1);

    public static TimeSpan Rotate_From => Rotate_Base;
    public static TimeSpan Rotate_Till => Rotate_Base + Rotate_Offset;

    /// <summary>
    /// Puts the escaped region name and a trailing space between two runs of word or '#'
    /// characters, then passes the result to RegularExpressions.FullPattern.
    /// </summary>
    public static string Regions_GetRegex(string Input) => RegularExpressions.FullPattern($"[\\w\\#]+{RegularExpressions.Escape($"{Input} ")}[\\w\\#]+");


    public static string Regions_Australia { get; } = Regions_GetRegex("Australia");
    public static string Regions_Canada { get; } = Regions_GetRegex("Canada");
    public static string Regions_Europe { get; } = Regions_GetRegex("Europe");
    public static string Regions_UnitedKingdom { get; } = Regions_GetRegex("The United Kingdom");
    public static string Regions_UnitedStates { get; } = Regions_GetRegex("United States");

    public static ImmutableArray<string> Regions { get; } = [.. new[]
    {
        Regions_Australia,
        Regions_Canada,
        Regions_Europe,
        Regions_UnitedKingdom,
        Regions_UnitedStates
    }];

}
