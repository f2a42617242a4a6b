using System;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public record ContentVersionJsonBase : JsonBase
{
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string ContentDocumentId { get; init; } = null;

    [JsonConverter(typeof(SalesforceIdConverter))]
    public string ContentBodyId { get; init; } = null;

    [JsonConverter(typeof(SalesforceIdConverter))]
    public string ExternalDataSourceId { get; init; } = null;

    public bool IsLatest { get; init; } = default;

    public string ContentUrl { get; init; } = null;

    public string VersionNumber { get; init; } = null;

    public string Title { get; init; } = null;

    public string Description { get; init; } = null;

    public string TextPreview { get; init; } = null;

    public long ContentSize { get; init; } = default;

    public string FileExtension { get; init; } = null;

    public string VersionData { get; init; } = null;

    public string VersionDataUrl { get; init; } = null;

    [JsonConverter(typeof(SalesforceIdConverter))]
    public string ContentModifiedById { get; init; } = null;

    public DateTimeOffset ContentModifiedDate { get; init; } = default;

    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder: Builder).Data.Add(global::System.String.Concat(str0: Title, str1: ".", str2: FileExtension));
    }
}
