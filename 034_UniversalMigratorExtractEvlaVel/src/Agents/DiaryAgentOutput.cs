namespace UniversalMigrator.Extract.EvlaVel.Agents;

/// <summary>
/// Kind of record produced from a EvlaVel diary entry:
/// Matter Notes, Calendar Entries, Tasks, and Communications.
/// </summary>
internal enum DiaryAgentOutput
{
    /// <summary>
    /// First member, so zero and the default for an unset value.
    /// </summary>
    Unknown,
    MatterNote,
    CalendarEntry,
    TaskEntry,
    Communication
}
