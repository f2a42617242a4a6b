/*
 * Holds one matter's ledger summary for a single bank account, read from JSON by System.Text.Json.
 * Each property binds to the JSON key named in its attribute, and the nested entry records carry
 * the individual activity lines.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record MatterLedgerActivityListJson : JsonRecord
{
    [JsonPropertyName("MatterID")]
    public long MatterId { get; init; }

    [JsonPropertyName("GLBankAccountId")]
    public long GlBankAccountId { get; init; }

    [JsonPropertyName("AvailableAmount")]
    public decimal AvailableAmount { get; init; }

    [JsonPropertyName("OnlyAllocatedAmount")]
    public decimal OnlyAllocatedAmount { get; init; }

    [JsonPropertyName("Balance")]
    public decimal Balance { get; init; }

    /// <summary>
    /// This is a nullable array, so a missing or null "Entries" key gives null rather than an empty
    /// array. Callers must check HasValue before iterating.
    /// </summary>
    [JsonPropertyName("Entries")]
    public ImmutableArray<MatterLedgerActivityListJsonEntry>? Entries { get; init; }

    /// <summary>
    /// The debugger label adds the matter and bank account ids, so records for the same matter can
    /// be told apart.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
    .Data.AddExpression(MatterId, "Matter")
    .Data.AddExpression(GlBankAccountId, "Bank");
}
