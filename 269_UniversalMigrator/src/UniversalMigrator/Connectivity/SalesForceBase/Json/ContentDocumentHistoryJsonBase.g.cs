using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public record ContentDocumentHistoryJsonBase : JsonBase
{
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string ContentDocumentId { get; init; } = null;

    public string Field { get; init; } = null;

    public string DataType { get; init; } = null;

    public string OldValue { get; init; } = null;

    public string NewValue { get; init; } = null;
}
