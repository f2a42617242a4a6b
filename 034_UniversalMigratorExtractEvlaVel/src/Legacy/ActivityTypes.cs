/*
 * Maps activity type text to ActivityType case-insensitively, so "time" gives Time, while null or
 * unmatched text gives Unknown.
 */
namespace UniversalMigrator.Extract.EvlaVel.Legacy;

#nullable enable

internal static class ActivityTypes
{
    public static ActivityType Parse(string? Input)
        => Input?.ToUpperInvariant() switch
        {
            "TIME" => ActivityType.Time,
            "CHARGE" => ActivityType.Charge,
            "BILLED" => ActivityType.Billed,
            _ => ActivityType.Unknown,
        };
}
