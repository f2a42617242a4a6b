using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// Wire spellings differ in case: "Unknown" is mixed case while the others are upper case, and
/// "ORGANISATION" uses the British spelling.
/// </summary>
[JsonConverter(typeof(JsonEnumConverter<ContactJsonType>))]
public enum ContactJsonType
{

    /// <summary>
    /// Type Unknown
    /// </summary>
    [EnumJson("Unknown")] Unknown = 0,

    /// <summary>
    /// Type Individual
    /// </summary>
    [EnumJson("INDIVIDUAL")] Individual = 1,

    /// <summary>
    /// Type Organization
    /// </summary>
    [EnumJson("ORGANISATION")] Organization = 2,

    // A type that the inject agents name and the list above lacks.
    Person,

}
