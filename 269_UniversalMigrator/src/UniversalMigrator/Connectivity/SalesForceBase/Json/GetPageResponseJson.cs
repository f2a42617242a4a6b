/*
 * Carries the paging fields of a query response: whether reading is done, the total record count,
 * and the URL of the next records, if any.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public record GetPageResponseJson : JsonRecord
{
    public bool Done { get; init; }
    public long TotalSize { get; init; }
    public string? NextRecordsUrl { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder
        )
        => base.GetDebuggerDisplayBuilder(Builder);
}
