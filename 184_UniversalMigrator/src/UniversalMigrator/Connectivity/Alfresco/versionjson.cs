/*
 * Maps one version entry onto an immutable record: name, node type, file and folder flags,
 * modification time and user, content details, aspects and raw properties. Properties stay as
 * unparsed JsonElement values, so callers convert them with PropertyValues, which picks a typed
 * reader per property data type.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// The version json record - holds the version json data.
/// </summary>
/// <seealso cref="JsonBase" />
/// <seealso cref="IHasPropertyValues" />
/// <seealso cref="IEquatable{T}" />
public record VersionJson : JsonBase, IHasPropertyValues
{
    #region Properties
    [JsonPropertyName("versionComment")]
    public string? VersionComment { get; init; }

    [JsonPropertyName("name")]
    public string? Name { get; init; }

    [JsonPropertyName("nodeType")]
    public string? NodeType { get; init; }

    /// <summary>
    /// Plain bool, so an absent flag reads as false; IsFile and IsFolder can both be false.
    /// </summary>
    [JsonPropertyName("isFile")]
    public bool IsFile { get; init; }

    [JsonPropertyName("isFolder")]
    public bool IsFolder { get; init; }

    [JsonPropertyName("modifiedAt")]
    public DateTimeOffset? ModifiedAt { get; init; }

    [JsonPropertyName("modifiedByUser")]
    public UserReferenceJson? ModifiedByUser { get; init; }

    [JsonPropertyName("content")]
    public ContentJson? Content { get; init; }

    [JsonPropertyName("aspectNames")]
    public ImmutableArray<string>? AspectNames { get; init; }

    /// <summary>
    /// Values stay raw; PropertyValues.GetStringValue reads one by key, and a null dictionary
    /// passes on as null input.
    /// </summary>
    [JsonPropertyName("properties")]
    public ImmutableDictionary<string, JsonElement>? Properties { get; init; }
    #endregion

    #region Methods
    /// <summary>
    /// The debugger display puts NodeType in the type slot and Name as the postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Type.Add(NodeType).Postfix.Add(Name);
    #endregion
}
