/*
 * Holds one invoice entry read from JSON: a "$type" tag, an id, a version id and an integer Type,
 * with record-style ToString text built by hand.
 */
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

public record InvoiceJsonEntry : JsonRecord
{
    [JsonPropertyName("$type")]
    public string? JsonType { get; init; }
    public string? Id { get; init; }
    public string? VersionId { get; init; }
    /// <summary>
    /// Not nullable, so a missing key leaves 0 and PrintMembers always writes a number, e.g. "Type
    /// = 0".
    /// </summary>
    public int Type { get; init; }

    public override string ToString()
    {
        var sb = new StringBuilder()
            .Append(@"InvoiceJsonEntry { ");

        if (PrintMembers(sb))
            sb.Append(' ');

        return
            sb
                .Append('}')
                .ToString();
    }

    /// <summary>
    /// When the base writes nothing, the output looks like "InvoiceJsonEntry { JsonType = ..., Id =
    /// ..., VersionId = ..., Type = 3 }".
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(@", ");

        builder.Append(@"JsonType = ");
        builder.Append((object?)JsonType);
        builder.Append(@", Id = ");
        builder.Append((object?)Id);
        builder.Append(@", VersionId = ");
        builder.Append((object?)VersionId);
        builder.Append(@", Type = ");
        builder.Append((object?)Type);

        return true;
    }
}
