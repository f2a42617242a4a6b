namespace UniversalMigrator.Extract.Galvinor.Legacy;

/// <summary>
/// Represents the type of calendar code.
/// </summary>
internal enum CalendarCodeType
{
    /// <summary>
    /// Unknown or not set.
    /// </summary>
    Unknown,

    /// <summary>
    /// Calendar code for categories.
    /// </summary>
    Category,

    /// <summary>
    /// Calendar code for locations.
    /// </summary>
    Location,

    /// <summary>
    /// Calendar code for holidays.
    /// </summary>
    Holiday
}

/// <summary>
/// Maps the short legacy calendar code strings to CalendarCodeType values.
/// </summary>
internal static class CalendarCodeTypes
{
    public static CalendarCodeType Parse(string Code)
    {
        // Matching ignores case, so "cc" and "CC" both give Category; any other code, including an
        // empty one, gives Unknown.
        return Code.ToUpperInvariant() switch
        {
            "CC" => CalendarCodeType.Category,
            "KC" => CalendarCodeType.Location,
            "GC" => CalendarCodeType.Holiday,
            _ => CalendarCodeType.Unknown
        };
    }
}
