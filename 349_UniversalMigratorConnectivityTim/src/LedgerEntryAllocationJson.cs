/*
 * Records one allocation of a ledger entry, with its type, amount, date and invoice number.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Net.Http.Headers;
using System.Reflection.Metadata;
using System.Text.Json;
using System.Text.Json.Serialization;
namespace UniversalMigrator.Connectivity.TimeSolv;

public record class LedgerEntryAllocationJson : DisplayRecord
{
    public long LedgerEntryId { get; init; }
    /// <summary>
    /// The null! initializer only silences nullable warnings, so Type stays null until it is set.
    /// </summary>
    public string Type { get; init; } = null!;
    public double AllocationAmount { get; init; }
    public DateTime AllocationDate { get; init; }
    public long InvoiceNumber { get; init; }
}
