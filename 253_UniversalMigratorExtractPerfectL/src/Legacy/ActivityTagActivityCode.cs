/*
 * Reads activity-code tags from the accounts table. It keeps only rows whose account_type is 'C',
 * leaves out account_no '-Y', and sorts by account number.
 */
namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record ActivityTagActivityCode : ActivityTagBase, IEquatable<ActivityTagActivityCode>
{
	private static ActivityTagActivityCode Parser(DataReaderParserContext Context)
	{
		var Result = Context.TryParseString("account_no");
		// The account number fills both Id and ReferenceCode, so the two always match for these
		// tags.
		return new ActivityTagActivityCode { Id = Result, ReferenceCode = Result, Subject = Context.Description("description") };
	}

	public static IAsyncEnumerable<ActivityTagActivityCode> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var QueryText = """
		select	account_no,
				description
		from	accounts
		where	account_type = 'C'
		and		account_no <> '-Y'
		order by 1
		""";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryText, Token);
	}
}
