using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Keap;

/// <summary>
/// User model segment: Status
/// </summary>
public enum UserJsonStatus
{
    /// <summary>
    /// Being first, this takes value zero and is the default.
    /// </summary>
    Unknown,
    Active,
    Invited,
    Inactive
}
