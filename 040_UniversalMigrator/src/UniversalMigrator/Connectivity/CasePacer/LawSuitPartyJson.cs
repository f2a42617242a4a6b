/*
 * Immutable record for one lawsuit-party row from the API. It links a lawsuit, a party and a party
 * type, and carries flags, a rate, notes, a subtype and a Modified timestamp.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public record LawSuitPartyJson : JsonRecord<Int64>, IModified
{
    /// <summary>
    /// The JSON key LawsuitPartyId fills the Id held by the base record.
    /// </summary>
    [JsonPropertyName("LawsuitPartyId")]
    public override Int64 Id { get => base.Id; init => base.Id = value; }

    public Int64? LawsuitId { get; init; }

    public Int64? PartyId { get; init; }

    public Int64? LawsuitPartyTypeId { get; init; }

    public Boolean? PrimaryFlag { get; init; }

    public Boolean? ActiveFlag { get; init; }

    public Boolean? ClientFlag { get; init; }

    public Decimal? BillableRate { get; init; }

    public String? Notes { get; init; }

    public String? SubType { get; init; }

    public DateTimeOffset? Modified { get; init; }

    /// <summary>
    /// PartyId is always added to the debugger summary. Each flag is added only when it is true or
    /// null, so a PrimaryFlag of false is left out.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data
            .AddExpression(PartyId)
            .If(PrimaryFlag ?? true, x => x.Data.AddExpression(PrimaryFlag))
            .If(ActiveFlag ?? true, x => x.Data.AddExpression(ActiveFlag))
            .If(ClientFlag ?? true, x => x.Data.AddExpression(ClientFlag));
}
