/*
 * Maps the JSON value of a content-typed property onto an immutable record: content URL, MIME
 * type, size, encoding, locale and info URL. PropertyValues.GetContentValue deserializes a
 * property's JsonElement into this record when the property's type is content.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// The content property value json record.
/// </summary>
/// <seealso cref="JsonRecord{TypeOfValue}" />
/// <seealso cref="IEquatable{T}" />
public record ContentPropertyValueJson : JsonRecord<long>
{
    #region Properties
    #region ContentUrl
    [JsonPropertyName("contentUrl")]
    public string? ContentUrl { get; init; }
    #endregion

    #region MimeType
    [JsonPropertyName("mimeType")]
    public string? MimeType { get; init; }
    #endregion

    #region Size
    /// <summary>
    /// Non-nullable, so a missing "size" key leaves it at 0, the same as content that is really
    /// empty.
    /// </summary>
    [JsonPropertyName("size")]
    public long Size { get; init; }
    #endregion

    #region Encoding
    [JsonPropertyName("encoding")]
    public string? Encoding { get; init; }
    #endregion

    #region Locale
    [JsonPropertyName("locale")]
    public string? Locale { get; init; }
    #endregion

    #region InfoUrl
    [JsonPropertyName("infoUrl")]
    public string? InfoUrl { get; init; }
    #endregion
    #endregion

    #region Methods
    /// <summary>
    /// The debugger display adds ContentUrl to the base data section.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(ContentUrl);
    #endregion
}
