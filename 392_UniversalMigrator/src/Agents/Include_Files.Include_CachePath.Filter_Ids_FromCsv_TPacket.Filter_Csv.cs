/*
 * One CSV row pairing an Id with an Include flag; the debugger display shows the Id and whether
 * Include reads as true.
 */
using CsvHelper;

namespace UniversalMigrator.Agents;

[CsvRecord]
public partial record Filter_Csv : DisplayRecord
{
    public string Include { get; init; }
    public string Id      { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
               .Id.Add(Id)
               .Status.IsEnabled(Include.IsTrue());
}
