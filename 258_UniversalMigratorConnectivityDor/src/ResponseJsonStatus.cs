using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// Wire spellings are mixed case. Unknown is 0, so an unset status reads as Unknown.
/// </summary>
[JsonConverter(typeof(JsonEnumConverter<ResponseJsonStatus>))]
public enum ResponseJsonStatus
{

    /// <summary>
    /// Type Unknown
    /// </summary>
    [EnumJson("Unknown")] Unknown = 0,

    /// <summary>
    /// Type Success
    /// </summary>
    [EnumJson("Success")] Success = 1,

    /// <summary>
    /// Type Error
    /// </summary>
    [EnumJson("Error")] Error = 2,

}
