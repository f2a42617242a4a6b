/*
 * Holds one localized label text read from JSON, with its numeric language code and metadata
 * flags. Instances are built by a JSON deserializer through init-only setters and shown in the
 * debugger by language code and text.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.DynamicsBase;

[PublicAPI]
public record EntityDefinitionJsonLocalizedLabel : DisplayRecord
{
    /// <summary>
    /// Required but nullable: the member must be supplied, yet the text itself may be null.
    /// </summary>
    [JsonInclude]
    [JsonPropertyName("Label")]
    public required string? Label { get; [UsedImplicitly] [JsonConstructorOnly] init; }

    [JsonInclude]
    [JsonPropertyName("LanguageCode")]
    public required long LanguageCode { get; [UsedImplicitly] [JsonConstructorOnly] init; }

    [JsonInclude]
    [JsonPropertyName("IsManaged")]
    public bool IsManaged { get; [UsedImplicitly] [JsonConstructorOnly] init; } = false;

    [JsonInclude]
    [JsonPropertyName("MetadataId")]
    public required string MetadataId { get; [UsedImplicitly] [JsonConstructorOnly] init; }

    [JsonInclude]
    [JsonPropertyName("HasChanged")]
    public object? HasChanged { get; [UsedImplicitly] [JsonConstructorOnly] init; } = null;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
                .Id.Add(LanguageCode)
                .Data.Add(Label);
}
