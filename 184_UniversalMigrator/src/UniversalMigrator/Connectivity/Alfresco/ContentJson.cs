/*
 * Maps a JSON content object onto an immutable record. It holds the MIME type and its display
 * name, the byte size and the encoding, and its debugger display shows the size.
 */
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Alfresco;

public record ContentJson : JsonRecord
{
    #region Properties
    [JsonPropertyName("mimeType")]
    public string? MimeType { get; init; }

    [JsonPropertyName("mimeTypeName")]
    public string? MimeTypeName { get; init; }

    [JsonPropertyName("sizeInBytes")]
    public long SizeInBytes { get; init; }

    [JsonPropertyName("encoding")]
    public string? Encoding { get; init; }
    #endregion

    #region Methods
    /// <summary>
    /// Builds on the base display and appends SizeInBytes to its data section through
    /// AddExpression.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(SizeInBytes);
    #endregion
}
