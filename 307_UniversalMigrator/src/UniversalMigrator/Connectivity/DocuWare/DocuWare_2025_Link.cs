/*
 * Reads a JSON array of links into a dictionary keyed by each link's rel, ignoring case, and
 * writes the dictionary back as a plain array of its links; LinkJson holds one href and its rel.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DocuWare;

public record LinkJson : JsonRecord
{
    public string? Href { get; init; }

    public string? Rel { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Id.Add(Rel)
        .Data.Add(Href);
}

internal class LinkJsonConverter : JsonConverter<ImmutableDictionary<string, LinkJson>>
{
    public override ImmutableDictionary<string, LinkJson>? Read (
        ref Utf8JsonReader reader,
        Type typeToConvert,
        JsonSerializerOptions options)
    {
        ImmutableDictionary<string, LinkJson>? value = null;

        // A JSON null yields a null dictionary rather than an empty one, and two rels that differ
        // only in case make ToImmutableDictionary throw.
        if (ConfiguredJsonSerializers.Default.Deserialize<ImmutableArray<LinkJson>?>(ref reader) is { } jsonElement)
        {
            value = jsonElement.ToImmutableDictionary(
                keySelector: static x => x.Rel.Coalesce(),
                keyComparer: StringComparer.InvariantCultureIgnoreCase);
        }

        return value;
    }

    public override void Write (
        Utf8JsonWriter writer,
        ImmutableDictionary<string, LinkJson> value,
        JsonSerializerOptions options)
    {
        // Only the values are written, so the keys survive a round trip through each link's Rel.
        JsonSerializer.Serialize(writer, value.Values, options);
    }
}
