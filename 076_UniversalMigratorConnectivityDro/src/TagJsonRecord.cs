/*
 * Records for JSON objects that carry a ".tag" discriminator, with a generic tag type and a string
 * form.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DropBox;

public record TagJsonRecord<T> : JsonRecord
{
    /// <summary>
    /// The attribute maps the ".tag" key, which cannot be a C# identifier, onto Tag.
    /// </summary>
    [JsonPropertyName(".tag")]
    public T Tag
    {
        get;
        init;
    } = default!;

    /// <summary>
    /// Adds the tag value to the base display data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder
        (DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Tag);
}

/// <summary>
/// Fixes the tag type to string.
/// </summary>
public record TagJsonRecord : TagJsonRecord<string>
{
}
