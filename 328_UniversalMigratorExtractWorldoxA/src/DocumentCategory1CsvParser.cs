/*
 * Turns one raw dynamic CSV record into a typed document category row. One column processor per
 * field is asked for its value. Processors that are left unset fall back to ColumnProcessors.Empty
 * for id and subject, and to ColumnProcessors.Active for status.
 */
using CsvHelper;

using UniversalMigrator.Extract.Csv;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents;

public record DocumentCategory1CsvParser
	: DisplayRecord, IDynamicCsvParser<DocumentCategory1Csv>
{
	public IColumnProcessor<string> DocumentCategory1_Id { get; init; } = ColumnProcessors.Empty;

	public IColumnProcessor<PacketStatus> DocumentCategory1_Status { get; init; } = ColumnProcessors.Active;

	public IColumnProcessor<string> DocumentCategory1_Subject { get; init; } = ColumnProcessors.Empty;

	/// <summary>
	/// All three required members are set here, and each processor reads the same Input record
	/// independently.
	/// </summary>
	public DocumentCategory1Csv Parse(DynamicCsv Input) => new()
	{
		DocumentCategory1_Id = DocumentCategory1_Id.GetValue(Input),
		DocumentCategory1_Subject = DocumentCategory1_Subject.GetValue(Input),
		DocumentCategory1_Status = DocumentCategory1_Status.GetValue(Input),
	};
}
