namespace UniversalMigrator.Extract.EvlaVel.Legacy;

/// <summary>
/// Type of activity recorded in the Matter Activity file.
/// </summary>
internal enum ActivityType
{
    /// <summary>Unknown activity type.</summary>
    Unknown = 0,

    /// <summary>Time entry.</summary>
    Time = 1,

    /// <summary>Charge/expense entry.</summary>
    Charge = 2,

    /// <summary>Already billed entry.</summary>
    Billed = 3
}
