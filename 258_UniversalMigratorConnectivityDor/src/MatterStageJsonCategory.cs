using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// Wire spellings are mixed case and must match exactly. Numeric values run from 0 to 5, and
/// Unknown is 0, the default.
/// </summary>
[JsonConverter(typeof(JsonEnumConverter<MatterStageJsonCategory>))]
public enum MatterStageJsonCategory
{

    /// <summary>
    /// Type Unknown
    /// </summary>
    [EnumJson("Unknown")] Unknown = 0,

    /// <summary>
    /// Type Lead
    /// </summary>
    [EnumJson("Lead")] Lead = 1,

    /// <summary>
    /// Type Open
    /// </summary>
    [EnumJson("Open")] Open = 2,

    /// <summary>
    /// Type Decline
    /// </summary>
    [EnumJson("Decline")] Decline = 3,

    /// <summary>
    /// Type Refer
    /// </summary>
    [EnumJson("Refer")] Refer = 4,

    /// <summary>
    /// Type Close
    /// </summary>
    [EnumJson("Close")] Close = 5,

}
