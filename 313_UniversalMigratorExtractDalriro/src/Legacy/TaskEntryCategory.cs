/*
 * Reads task-category rows from a legacy database. ListAsync passes the TaskEntryCategory query
 * and Parser to LegacyParser, which yields one record per row. The debugger display adds the
 * reference code and description to the base record's output.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Constants;

namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal record TaskEntryCategory : LegacyRecord<long>
{
	public required string ReferenceCode { get; init; }
	public required string Description { get; init; }
	public required bool IsActive { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data
			.Add([ReferenceCode, Description]);

	/// <summary>
	/// Description comes from the Name column. Id, ReferenceCode and IsActive come from the columns
	/// named after them.
	/// </summary>
	private static TaskEntryCategory Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.Id(FieldNames.Id),
			ReferenceCode = Context.ReferenceCode(FieldNames.ReferenceCode),
			Description = Context.Name(FieldNames.Name),
			IsActive = Context.IsActive(FieldNames.IsActive),
		};

	public static IAsyncEnumerable<TaskEntryCategory> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
		)
	{
		var Query = Queries.TaskEntryCategory;

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
