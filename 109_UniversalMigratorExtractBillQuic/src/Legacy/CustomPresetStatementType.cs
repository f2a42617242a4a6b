/*
 * Reads the statement type description column from Event_QuickReferenceTables and turns each row
 * into a preset whose Id and Subject are both that text. ListAsync streams the rows through
 * Parser, and Distinct collapses equal descriptions into one preset through record equality.
 */
namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal record CustomPresetStatementType : PresetBase
{
	private static CustomPresetStatementType Parser(DataReaderParserContext Context)
	{
		var name = Context.TryParseString(Columns.CustomPresetStatementType.StatementTypeDescription);

		return new CustomPresetStatementType
		{
			Id = name,
			Subject = name
		};
	}

	public static IAsyncEnumerable<CustomPresetStatementType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		const string QUERY =
			$$"""
              Select
              {{Columns.CustomPresetStatementType.StatementTypeDescription}}

              FROM Event_QuickReferenceTables
              """;

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QUERY, Token)
		                   .Distinct();
	}
}
