using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// DIR and Directory both equal 1, and FILE and Document both equal 2. Each pair is one value with
/// two wire spellings.
/// </summary>
[JsonConverter(typeof(JsonEnumConverter<ResourceJsonType>))]
public enum ResourceJsonType
{

    /// <summary>
    /// This member has no EnumJson spelling, unlike every other member.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// Type Directory
    /// </summary>
    [EnumJson("DIR")]
    DIR = 1,

    /// <summary>
    /// Type File
    /// </summary>
    [EnumJson("FILE")]
    FILE = 2,

    /// <summary>
    /// Type Directory
    /// </summary>
    [EnumJson("directory")] Directory = 1,

    /// <summary>
    /// Type Document
    /// </summary>
    [EnumJson("document")] Document = 2,
}
