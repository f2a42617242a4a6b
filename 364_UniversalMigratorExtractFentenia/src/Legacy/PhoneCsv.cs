/*
 * Maps phone entries from CSV by column header, with the "Matter ID" header feeding MatterId, and
 * shows Path in the debugger display.
 */
namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

using CsvHelper;
using UniversalMigrator.Storage.Legacy;

[CsvRecord]
internal partial record PhoneCsv : DisplayRecord
{
	[CsvColumn("Path")] public string Path       { get; init; }

	[CsvColumn("Direction")] public string Direction { get; init; }

	[CsvColumn("Matter ID")] public string MatterId  { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Path);
}
