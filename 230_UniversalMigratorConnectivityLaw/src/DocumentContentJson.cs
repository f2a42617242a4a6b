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
    /// Unlike the custom field value, this display skips the base builder, so only the type and
    /// file location are shown.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return Builder.Type.Add(Type).Data.Add(File_Location);
    }
}
