namespace UniversalMigrator.Extract.EvlaVel.Legacy;

/// <summary>
/// Priority level for diary/calendar entries.
/// </summary>
internal enum DiaryPriority
{
    /// <summary>Unknown priority.</summary>
    Unknown = 0,

    /// <summary>Low priority.</summary>
    Low = 1,

    /// <summary>Normal priority.</summary>
    Normal = 2,

    /// <summary>High priority.</summary>
    High = 3
}
