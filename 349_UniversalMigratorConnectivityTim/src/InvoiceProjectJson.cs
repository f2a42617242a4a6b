/*
 * Holds the per-project amounts of one invoice as an immutable record. It links a project to a
 * ledger entry, keeps the money totals as double values and carries one flag about discount scope.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Net.Http.Headers;
using System.Reflection.Metadata;
using System.Text.Json;
using System.Text.Json.Serialization;
namespace UniversalMigrator.Connectivity.TimeSolv;

public record InvoiceProjectJson : DisplayRecord
{
    /// <summary>
    /// Init-only properties with no initializer keep their defaults when not set, so absent numbers
    /// read as zero and the flag reads as false.
    /// </summary>
    public long ProjectId { get; init; }
    public long LedgerEntryId { get; init; }
    public double ProjectAmount { get; init; }
    public double BalanceDue { get; init; }
    public double TotalTime { get; init; }
    public double TotalExpense { get; init; }
    public double InterestAmount { get; init; }
    public double DiscountAmount { get; init; }
    public double AdjustmentAmount { get; init; }
    public double AdjustmentAmountTime { get; init; }
    public double AdjustmentAmountExpense { get; init; }
    public double TaxAmountTime { get; init; }
    public double TaxAmountExpense { get; init; }
    public bool HasDiscountOnFeesOnly { get; init; }
}
