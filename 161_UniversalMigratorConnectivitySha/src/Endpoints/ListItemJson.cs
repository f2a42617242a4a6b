/*
 * Record shape for a deserialized list item, adding file, title and timestamp properties to the Id
 * inherited from IdRecord<long>.
 */
#nullable enable
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Sharepoint.Endpoints;

public record ListItemJson : IdRecord<long>
{
    /// <summary>
    /// The JSON key contains '@' and '.', so this attribute maps it onto a legal property name.
    /// </summary>
    [JsonPropertyName("FieldValuesAsText@odata.navigationLinkUrl")]
    public string? FieldValuesAsTextodatanavigationLinkUrl { init; get; }

    public string? FileLeafRef { init; get; }

    public string? Title { init; get; }

    public DateTimeOffset Created { init; get; }

    public DateTimeOffset Modified { init; get; }

    public string? FileRef { init; get; }

    public string? FileSizeDisplay { init; get; }
}
