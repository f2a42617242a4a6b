/*
 * Reads relationship-type rows from a legacy database. ListAsync gives the RelationshipTypes_1
 * query and Parser to LegacyParser, which builds one record per row. The debugger display adds the
 * reference code and description after what the base record shows.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Constants;

namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal record RelationshipTypes_1 : LegacyRecord<long>
{
	public required string ReferenceCode { get; init; }
	public required string Description { get; init; }
	public required bool IsActive { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data
			.Add([ReferenceCode, Description]);

	/// <summary>
	/// Description is filled from the Name column, not from a Description column. Id, ReferenceCode
	/// and IsActive each come from the column of the same name.
	/// </summary>
	private static RelationshipTypes_1 Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.Id(FieldNames.Id),
			ReferenceCode = Context.ReferenceCode(FieldNames.ReferenceCode),
			Description = Context.Name(FieldNames.Name),
			IsActive = Context.IsActive(FieldNames.IsActive),
		};

	public static IAsyncEnumerable<RelationshipTypes_1> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
		)
	{
		var Query = Queries.RelationshipTypes_1;

		// The connection type is passed straight through to LegacyParser along with the
		// cancellation token.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
