/*
 * Reads the legacy company view into Company records holding the full name, through
 * LegacyParser.ListAsync with the static Parser.
 */
namespace UniversalMigrator.Extract.ValmeTia.Legacy;

internal record Company : LegacyRecord<string>
{
	public required string FullName { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(FullName);
	}

	static Company Parser(DataReaderParserContext Context)
	{
		return (new Company {
			Id = Context.TryParseString("Contact_Id"),
			FullName = Context.TryParseString("FullName")
		});
	}

	public static IAsyncEnumerable<Company> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		// Keeps only rows whose Company_Id has exactly 32 characters, all in 0-9 or a-f: NOT LIKE
		// with [^0-9a-f] drops any id holding another character, so an id with a dash, or one of
		// 31 characters, is skipped.
		const string SQL = @"
SELECT *
FROM oow.vCompany
WHERE Company_Id NOT LIKE '%[^0-9a-f]%' AND LEN(Company_Id) = 32";

		return (LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token));
	}
}
