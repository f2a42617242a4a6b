/*
 * Builds one DocumentFileVersionCsv per CSV row by asking a separate column processor for each
 * field. All sixteen processors are required init properties, so an instance cannot exist without
 * every one configured. Parse then reads the same DynamicCsv row through each processor in turn
 * and copies the results into a new record.
 */
using CsvHelper;
using System;
using UniversalMigrator.Extract.Csv;

namespace UniversalMigrator.Extract.PeltaVik.Agents;

public record DocumentFileVersionCsvParser : DisplayRecord, IDynamicCsvParser<DocumentFileVersionCsv>
{
	/// <summary>
	/// Each processor turns one column of the row into a typed value, and each string processor
	/// here fills the same-named field of the output record.
	/// </summary>
	public required IColumnProcessor<string> Nev { get; init; }
	public required IColumnProcessor<string> Document_DisplayNumber { get; init; }
	public required IColumnProcessor<string> Document_ContactId { get; init; }
	public required IColumnProcessor<string> Document_MatterId { get; init; }
	public required IColumnProcessor<string> Document_Category1Id { get; init; }
	public required IColumnProcessor<string> Document_Category2Id { get; init; }
	public required IColumnProcessor<string> Document_FileName { get; init; }
	public required IColumnProcessor<string> Document_FileNameExtension { get; init; }
	public required IColumnProcessor<string> Version_FullPath { get; init; }
	/// <summary>
	/// The version number is typed as decimal rather than string, so this processor has to yield a
	/// number from its column.
	/// </summary>
	public required IColumnProcessor<decimal> Version_Number { get; init; }
	public required IColumnProcessor<string> Version_DisplayNumber { get; init; }
	/// <summary>
	/// The timestamps are nullable, so these processors may return null for a row.
	/// </summary>
	public required IColumnProcessor<DateTimeOffset?> Version_Created_At { get; init; }
	public required IColumnProcessor<DateTimeOffset?> Version_Updated_At { get; init; }
	public required IColumnProcessor<string> Version_Created_By { get; init; }
	public required IColumnProcessor<string> Version_Created_OnBehalfOf { get; init; }
	public required IColumnProcessor<string> Version_Comments { get; init; }

	public DocumentFileVersionCsv Parse(DynamicCsv Input)
	{
		// Every processor receives the same Input row, and no processor sees another processor's
		// result.
		return new()
		{
			Nev = this.Nev.GetValue(Input),
			Document_DisplayNumber = this.Document_DisplayNumber.GetValue(Input),
			Document_ContactId = this.Document_ContactId.GetValue(Input),
			Document_MatterId = this.Document_MatterId.GetValue(Input),
			Document_Category1Id = this.Document_Category1Id.GetValue(Input),
			Document_Category2Id = this.Document_Category2Id.GetValue(Input),
			Document_FileName = this.Document_FileName.GetValue(Input),
			Document_FileNameExtension = this.Document_FileNameExtension.GetValue(Input),
			Version_FullPath = this.Version_FullPath.GetValue(Input),
			Version_Number = this.Version_Number.GetValue(Input),
			Version_DisplayNumber = this.Version_DisplayNumber.GetValue(Input),
			Version_Created_At = this.Version_Created_At.GetValue(Input),
			Version_Updated_At = this.Version_Updated_At.GetValue(Input),
			Version_Created_By = this.Version_Created_By.GetValue(Input),
			Version_Created_OnBehalfOf = this.Version_Created_OnBehalfOf.GetValue(Input),
			Version_Comments = this.Version_Comments.GetValue(Input)
		};
	}
}
