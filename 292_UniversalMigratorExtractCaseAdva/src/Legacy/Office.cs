/*
 * Lists the rows of tbOffice as records that hold a reference code and a name. The name, stored as
 * Description, is also added to the debugger display. ListAsync streams the rows through
 * LegacyParser and Parser, and unlike the other readers here it applies no WhereIdIsValid filter.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal record Office : LegacyRecord<long>
{
	public required string RefferenceCode { get; init; }

	public required string Description { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Description);

	static Office Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseLong(Columns.Id),
			RefferenceCode = Context.TryParseString(Columns.RefferenceCode),
			Description = Context.TryParseString(Columns.Description),
		};
	}

	public static IAsyncEnumerable<Office> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// NOLOCK skips shared locks, so uncommitted office rows can appear in the results. The SQL
		// column szName is exposed as Description.
		const string query = """
		                     SELECT
		                     	tbOffice.iOfficeID AS [Id],
		                     	tbOffice.szRefCode AS [RefferenceCode],
		                     	tbOffice.szName AS [Description]
		                     FROM
		                     	tbOffice WITH (NOLOCK)
		                     """;
		return LegacyParser.ListAsync<Office>(ConnectionString, ConnectionType,
			Parser, query, Token);
	}
}
