using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// The wire spellings are upper case with underscores, and the member name Force_Change_Password
/// keeps those underscores.
/// </summary>
[JsonConverter(typeof(JsonEnumConverter<UserJsonStatus>))]
public enum UserJsonStatus
{

    /// <summary>
    /// Type Unknown
    /// </summary>
    [EnumJson("Unknown")] Unknown = 0,

    /// <summary>
    /// Type Confirmed
    /// </summary>
    [EnumJson("CONFIRMED")] Confirmed = 1,

    /// <summary>
    /// Type Force Change Password
    /// </summary>
    [EnumJson("FORCE_CHANGE_PASSWORD")] Force_Change_Password = 2,

}
