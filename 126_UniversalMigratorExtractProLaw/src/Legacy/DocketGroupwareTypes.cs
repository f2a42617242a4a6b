namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal static class DocketGroupwareTypes
{
    /// <summary>
    /// Case-insensitive: "a" and "A" both give Appointment. Null or any other code gives Unknown.
    /// </summary>
    public static DocketGoupwareType Parse(string? Input)
        => Input?.ToUpperInvariant() switch {
            "A" => DocketGoupwareType.Appointment,
            "M" => DocketGoupwareType.Email,
            "T" => DocketGoupwareType.Task,
            _ => DocketGoupwareType.Unknown,
        };
}
