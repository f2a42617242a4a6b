/*
 * Reads the atty_type lookup table into records keyed by the numeric atty_typeid, with the
 * description as Subject. Attorney.AttorneyTypeId holds values from the same column.
 */
namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record AttorneyType : LegacyRecord<Int64>
{
	public required String Subject { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Subject)
		;

	private static AttorneyType Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong("atty_typeid"),
		Subject = Context.Description("description"),
	};

	public static IAsyncEnumerable<AttorneyType> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var QueryText = """
		select	atty_typeid,
				description
		from	atty_type
		""";

		// No filter or ordering is applied, so rows come back in whatever order the database
		// returns.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryText, Token);
	}
}
