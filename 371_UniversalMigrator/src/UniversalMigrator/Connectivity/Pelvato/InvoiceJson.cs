/*
 * Holds one invoice as read from JSON: its id, account and matter ids, finalize time, version ids,
 * PDF version id and current version, plus a "$type" tag and a sync value. It meets ISbSyncValue
 * through the string SbSyncValue. ToString and PrintMembers produce record-style text from these
 * members.
 */
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

public record InvoiceJson : JsonRecord<string>, ISbSyncValue
{
    /// <summary>
    /// Overrides the base Id so that the JSON key "InvoiceId" fills it. PrintMembers here does not
    /// append Id, so any output of it comes from base.PrintMembers.
    /// </summary>
    [JsonPropertyName("InvoiceId")]
    public override string? Id { get; init; }

    [JsonPropertyName("$type")]
    public string? JsonType { get; init; }

    public string? AccountId { get; init; }
    public string? MatterId { get; init; }
    public DateTime? FinalizedTimestamp { get; init; }
    public ImmutableArray<string>? VersionIds { get; init; }
    public string? InvoicePdfVersionId { get; init; }
    public InvoiceJsonVersion? CurrentVersion { get; init; }

    [JsonPropertyName("$sbSyncValue")]
    public string? SbSyncValue { get; init; }

    public override string ToString()
    {
        var sb = new StringBuilder()
            .Append(@"InvoiceJson { ");

        if (PrintMembers(sb))
            sb.Append(' ');

        return
            sb
                .Append('}')
                .ToString();
    }

    /// <summary>
    /// Appends ", " only when the base reported output, then each member in declaration order.
    /// Returning true makes ToString add a space before "}".
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(@", ");

        builder.Append(@"JsonType = ");
        builder.Append((object?)JsonType);
        builder.Append(@", AccountId = ");
        builder.Append((object?)AccountId);
        builder.Append(@", MatterId = ");
        builder.Append((object?)MatterId);
        builder.Append(@", FinalizedTimestamp = ");
        builder.Append((object?)FinalizedTimestamp);
        builder.Append(@", VersionIds = ");
        builder.Append((object?)VersionIds);
        builder.Append(@", InvoicePdfVersionId = ");
        builder.Append((object?)InvoicePdfVersionId);
        builder.Append(@", CurrentVersion = ");
        builder.Append((object?)CurrentVersion);
        builder.Append(@", SbSyncValue = ");
        builder.Append((object?)SbSyncValue);

        return true;
    }
}
