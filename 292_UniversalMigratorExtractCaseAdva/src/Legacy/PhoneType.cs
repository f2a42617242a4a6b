/*
 * Reads phone types from tbPhoneType. Each record holds the type's text as Subject, and that text
 * is also added to the debugger display. ListAsync passes the query and Parser to LegacyParser and
 * then filters the stream with WhereIdIsValid.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal record PhoneType : LegacyRecord<long>
{
	public required string Subject { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);

	static PhoneType Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseLong(Columns.Id),
			Subject = Context.TryParseString(Columns.Subject),
		};
	}

	public static IAsyncEnumerable<PhoneType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// Unlike the tbCase and tbOffice queries, this one has no NOLOCK hint, so the read takes
		// normal shared locks.
		const string query = """
		                     SELECT
		                     	tbPhoneType.iPhoneTypeID AS [Id],
		                     	tbPhoneType.szPhoneType AS [Subject]
		                     FROM
		                     	tbPhoneType
		                     """;
		return LegacyParser.ListAsync<PhoneType>(ConnectionString, ConnectionType, Parser, query, Token)
			.WhereIdIsValid();
	}
}
