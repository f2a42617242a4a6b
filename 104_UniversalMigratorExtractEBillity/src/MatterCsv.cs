/*
 * Describes one CSV matter row as init-only properties: project and client ids, billing terms,
 * opening balance and timestamps. Its debugger display adds the project id and name to what the
 * base record shows.
 */
namespace UniversalMigrator.Extract.EBillity.Agents;

[CsvRecord]
internal partial record MatterCsv : DisplayRecord
{
    public long Project_Id { get; init; }

    public long Client_Id { get; init; }

    public string? ClientName { get; init; }

    public string? ProjectCustom_Id { get; init; }

    public string? Name { get; init; }

    public string? Description { get; init; }

    public DateTime CreatedDate { get; init; }

    /// <summary>
    /// Nullable, unlike CreatedDate, so a matter may have no close date.
    /// </summary>
    public DateTime? ClosedDate { get; init; }

    public string? BillableType { get; init; }

    public decimal Rate { get; init; }

    public decimal OverTimeRate { get; init; }

    public decimal FlatFeeAmount { get; init; }

    public string? ContingencyPercentage { get; init; }

    public decimal OpeningBalance { get; init; }

    public string? OpeningBalanceDescription { get; init; }

    public DateTime InsertedDate { get; init; }

    public DateTime UpdatedDate { get; init; }

    /// <summary>
    /// Starts from the base builder so its output is kept, then appends to its Id and Data
    /// sections.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Project_Id)
            .Data.Add(Name);
}
