/*
 * Holds one ledger activity line from the JSON. Amounts are decimals, and the text fields stay
 * null when their key is absent or null.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record MatterLedgerActivityListJsonEntry : JsonRecord
{
    [JsonPropertyName("AllocatedFunds")]
    public decimal AllocatedFunds { get; init; }

    [JsonPropertyName("Balance")]
    public decimal Balance { get; init; }

    [JsonPropertyName("FundsIn")]
    public decimal FundsIn { get; init; }

    [JsonPropertyName("FundsOut")]
    public decimal FundsOut { get; init; }

    [JsonPropertyName("Note")]
    public string? Note { get; init; }

    [JsonPropertyName("Reference")]
    public string? Reference { get; init; }

    [JsonPropertyName("Type")]
    public string? Type { get; init; }

    /// <summary>
    /// The "Date" value is kept as the raw JSON string and never parsed here. Any conversion to a
    /// date type, and the handling of its format, falls to whoever reads DateStr.
    /// </summary>
    [JsonPropertyName("Date")]
    public string? DateStr { get; init; }

    /// <summary>
    /// The debugger label uses Type as the kind and Note and Reference as data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
    .Type.Add(Type)
    .Data.Add(Note, Reference);
}
