/*
 * Describes a ledger entry of a project, with its amounts, dates, notes and an optional list of
 * allocations. The debugger display extends the base display with the Type and Notes values.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Net.Http.Headers;
using System.Reflection.Metadata;
using System.Text.Json;
using System.Text.Json.Serialization;
namespace UniversalMigrator.Connectivity.TimeSolv;

public record class LedgerEntryJson : JsonBase<long>
{
    public long ProjectId { get; init; }
    public double Amount { get; init; }
    public double Balance { get; init; }
    public long CreatedBy { get; init; }
    public DateTime CreatedDate { get; init; }
    public DateTime Date { get; init; }
    public string Notes { get; init; }= null!;
    public string Type { get; init; } = null!;
    /// <summary>
    /// Because the array is nullable, a missing list stays null and is distinct from an empty
    /// array.
    /// </summary>
    public ImmutableArray<LedgerEntryAllocationJson>? Allocations { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type)
            .Data.Add(Notes);
}
