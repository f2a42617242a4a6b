using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Juris.Legacy;

internal abstract record ActivityExpenseEntry
    : LegacyRecord<long>
{
    public required string ExpenseActivityId { get; init; }

    public required long MatterId { get; init; }

    public required long? BillId { get; init; }

    public required long BatchNumber { get; init; }

    public required long RecordNumber { get; init; }

    public required string Description { get; init; }

    public required decimal Units { get; init; }

    public required decimal UnitPrice { get; init; }

    public required decimal Total { get; init; }

    public required long? UserId { get; init; }

    public required DateTime Date_Local { get; init; }

    public override global::System.DisplayBuilder
        GetDebuggerDisplayBuilder
        (
            global::System.DisplayBuilder Builder
        )
        =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add($"{Units}[{UnitPrice}]")
            .Postfix
            .Add($"= {Total}");

    [SetsRequiredMembers]
    protected ActivityExpenseEntry
    (
        ActivityExpenseEntry original
    )
        : base(original)
    {
        ExpenseActivityId = original.ExpenseActivityId;
        MatterId = original.MatterId;
        BillId = original.BillId;
        BatchNumber = original.BatchNumber;
        RecordNumber = original.RecordNumber;
        Description = original.Description;
        Units = original.Units;
        UnitPrice = original.UnitPrice;
        Total = original.Total;
        UserId = original.UserId;
        Date_Local = original.Date_Local;
    }
}
