namespace UniversalMigrator.Extract.Omega.Legacy;

/// <summary>
/// Task Priority Options
/// </summary>
internal enum TaskPriorityOptions
{
    /// <summary>
    /// Zero catches unset values, apart from NA at 1, which is an explicit choice.
    /// </summary>
    Unknown = 0,
    NA = 1,
    Low = 2,
    Normal = 3,
    High = 4,
    Urgent = 5,
    HotPotato = 6,
    ScutWork = 7
}
