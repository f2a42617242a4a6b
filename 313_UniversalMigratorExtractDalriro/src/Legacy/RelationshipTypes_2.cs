/*
 * Reads a second set of relationship-type rows through the RelationshipTypes_2 query. LegacyParser
 * runs the query and calls Parser once per row. The debugger display appends the reference code
 * and description to the base record's output.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Constants;

namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal record RelationshipTypes_2 : LegacyRecord<long>
{
	public required string ReferenceCode { get; init; }
	public required string Description { get; init; }
	public required bool IsActive { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data
			.Add([ReferenceCode, Description]);

	/// <summary>
	/// The mapping matches RelationshipTypes_1: Description comes from the Name column, and the
	/// other properties come from the columns named after them.
	/// </summary>
	private static RelationshipTypes_2 Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.Id(FieldNames.Id),
			ReferenceCode = Context.ReferenceCode(FieldNames.ReferenceCode),
			Description = Context.Name(FieldNames.Name),
			IsActive = Context.IsActive(FieldNames.IsActive),
		};

	public static IAsyncEnumerable<RelationshipTypes_2> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
		)
	{
		var Query = Queries.RelationshipTypes_2;

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
