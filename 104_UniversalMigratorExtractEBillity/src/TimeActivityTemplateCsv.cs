/*
 * Describes one immutable row of time-activity template data whose debugger display shows the
 * activity id and name.
 */
using CsvHelper;

namespace UniversalMigrator.Extract.EBillity.Agents;

[CsvRecord]
internal partial record TimeActivityTemplateCsv : DisplayRecord
{
    public required long Activity_Id { get; init; }
    /// <summary>
    /// Being required yet nullable, Name must be set explicitly at creation but may be set to null.
    /// </summary>
    public required string? Name { get; init; }
    public required decimal Rate { get; init; }
    public required decimal OverTimeRate { get; init; }
    public required string? Description { get; init; }
    public required DateTime InsertedDate { get; init; }
    public required DateTime UpdatedDate { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Activity_Id)
            .Data.Add(Name);
}
