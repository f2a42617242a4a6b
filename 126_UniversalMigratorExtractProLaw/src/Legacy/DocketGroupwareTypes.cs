namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal static class DocketGroupwareTypes
{
    /// <summary>
    /// Case-insensitive: "a" and "A" both give Task. Null or any other code gives Unknown.
    /// </summary>
    public static DocketGoupwareType Parse(string? Input)
        => Input?.ToUpperInvariant() switch {
            "A" => DocketGoupwareType.Task,
            "M" => DocketGoupwareType.Appointment,
            "T" => DocketGoupwareType.Email,
            _ => DocketGoupwareType.Unknown,
        };
}
