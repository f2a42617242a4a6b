/*
 * Sets which CSV headers feed each document category field, defaulting to the name lists in
 * DocumentCategory1CsvColumns, and builds the matching parser. Id and subject are read as plain
 * strings, while status goes through the custom active-column processor to become a PacketStatus.
 */
using CsvHelper;

using UniversalMigrator.Extract.Csv;

namespace UniversalMigrator.Extract.Worldox.Agents;

public record DocumentCategory1CsvConfiguration : DisplayRecord
{
	public HeaderReference Id1Column { get; init; } =
		DocumentCategory1CsvColumns.Id1.FromColumn();
	public HeaderReference Description1Column { get; init; } =
		DocumentCategory1CsvColumns.Description1.FromColumn();
	public HeaderReference Status1Column { get; init; } =
		DocumentCategory1CsvColumns.Status1.FromColumn();

	/// <summary>
	/// Each call builds a fresh parser from the current column references, so a with-copy that
	/// changes one column yields a parser reading that column.
	/// </summary>
	public DocumentCategory1CsvParser GetParser() => new()
	{
		DocumentCategory1_Id = ColumnProcessors.FromStringColumn(Id1Column),
		DocumentCategory1_Subject = ColumnProcessors.FromStringColumn(Description1Column),
		DocumentCategory1_Status = CustomColumnProcessors.FromActive(Status1Column),
	};
}
