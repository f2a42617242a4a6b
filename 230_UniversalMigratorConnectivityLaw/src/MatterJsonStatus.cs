namespace UniversalMigrator.Connectivity.Lawcus;

/// <summary>
/// Open is 4, not 1; don't assume numeric order means progression.
/// </summary>
public enum MatterJsonStatus {
    Unknown = default,
    Lead = 1,
    Not_Hired = 2,
    Archived = 3,
    Open = 4,
    // A status that callers name and the list above lacks.
    Closed,
    // The name that callers at another version use for an open matter.
    Active = Open,
}
