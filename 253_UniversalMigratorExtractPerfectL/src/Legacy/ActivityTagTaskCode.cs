/*
 * Reads task-code tags from the tasks table, with one record per Code value.
 */
namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record ActivityTagTaskCode : ActivityTagBase, IEquatable<ActivityTagTaskCode>
{
	private static ActivityTagTaskCode Parser(DataReaderParserContext Context)
	{
		var Result = Context.TryParseString("Code");
		return new ActivityTagTaskCode { Id = Result, ReferenceCode = Result, Subject = Context.Description("Description") };
	}

	public static IAsyncEnumerable<ActivityTagTaskCode> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var QueryText = """
		select	Code,
				Description
		from	tasks
		""";

		// DistinctBy keeps the first row seen for each Code. The query has no order by, so which
		// description survives for a repeated code depends on the row order the database returns.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryText, Token).DistinctBy(x => x.Id);
	}
}
