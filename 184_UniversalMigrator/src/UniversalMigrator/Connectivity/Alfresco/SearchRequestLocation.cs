using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// The location of the archives.
/// </summary>
public enum SearchRequestLocation
{
    /// <summary>
    /// Zero is the default value, so an unset location reads as Unknown rather than Nodes.
    /// </summary>
    Unknown = 0,

    Nodes = 1,
    Nodes_Deleted = 2,
    Versions = 3,
}
