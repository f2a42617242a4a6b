/*
 * Holds one stored version of a document as read from JSON. It carries a string id from its base,
 * its parent, entry and group ids, size, storage type, creator and two timestamps.
 */
#pragma warning disable CA1050 // Declare types in namespaces
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Egnyte;

public record DocumentVersionJson : JsonRecord<string>
{
    /// <summary>
    /// The null! initialisers keep these strings non-nullable in type only, so any that the JSON
    /// omits stay null.
    /// </summary>
    public string ParentId { get; init; } = null!;

    public string EntryId { get; init; } = null!;

    public string GroupId { get; init; } = null!;

    public long Size { get; init; }

    public string StorageType { get; init; } = null!;

    /// <summary>
    /// The creator's id is a long, unlike this record's own string id.
    /// </summary>
    public JsonRecord<long> CreatedBy { get; init; } = null!;

    /// <summary>
    /// Both timestamps go through this named converter instead of the default DateTimeOffset
    /// format.
    /// </summary>
    [System.Text.Json.Serialization.JsonConverter(typeof(System.Text.Json.Serialization.DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
    public DateTimeOffset CreatedAt { get; init; }

    [System.Text.Json.Serialization.JsonConverter(typeof(System.Text.Json.Serialization.DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
    public DateTimeOffset UpdatedAt { get; init; }
}
