using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawcus;

/// <summary>
/// Document record read from the service's JSON reply.
/// </summary>
public record DocumentContentJson : JsonBase<long>
{
    public string? File_Location { get; init; }
    public string? Uuid { get; init; }
    public DocumentContentType Type { get; init; }
    public string? Title { get; init; }
    public string? Description { get; init; }
    public long? Created_By { get; init; }
    public long? Matter_Id { get; init; }
    public string? Matter_Uuid { get; init; }

    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? Created_At { get; init; }

    /// <summary>
    /// The content's length in bytes, where the service gives it.
    /// </summary>
    public long? Size { get; init; }

    /// <summary>
    /// The note that the document is attached to, where it is one.
    /// </summary>
    public long? Note_Id { get; init; }

    /// <summary>
    /// The file's extension, without its leading dot.
    /// </summary>
    public string? File_Extension { get; init; }

    public long? Modified_By { get; init; }

    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? Modified_At { get; init; }

    /// <summary>
    /// Unlike the custom field value, this display skips the base builder, so only the type and
    /// file location are shown.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return Builder.Type.Add(Type).Data.Add(File_Location);
    }
}
