using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// The type of the member in the group.
/// </summary>
public enum GroupMemberJsonMemberType
{
    /// <summary>
    /// Zero is the default for an unset enum field, so a missing or unmapped value lands here.
    /// </summary>
    Unknown = 0,

    Group = 1,
    Person = 2,
}
