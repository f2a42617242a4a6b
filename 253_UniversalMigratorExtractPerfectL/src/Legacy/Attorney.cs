/*
 * Reads every row of the attorneys table into Attorney records keyed by initials. Each record
 * carries the name, type id, office, two email addresses and the active flag. The debugger display
 * shows the name, the first email and the enabled state.
 */
namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record Attorney : LegacyRecord<String>
{
	public required String FullName { get; init; }
	/// <summary>
	/// Holds values from the atty_typeid column, the same column that supplies AttorneyType.Id.
	/// </summary>
	public required Int64 AttorneyTypeId { get; init; }
	public required String OfficeId { get; init; }
	public required String Email1 { get; init; }
	public required String Email2 { get; init; }
	public required Boolean IsActive { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(FullName)
		.Postfix.Add(Email1)
		.Status.IsEnabled(IsActive)
		;

	private static Attorney Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.UserCode("initials"),
		AttorneyTypeId = Context.TryParseLong("atty_typeID"),
		OfficeId = Context.TryParseString("officeID", true),
		FullName = Context.Name("Name_Last"),
		Email1 = Context.TryParseString("Email", true),
		Email2 = Context.TryParseString("Email1", true),
		// The query selects active (not Inactive), which already means what IsActive means.
		IsActive = Context.TryParseBool("active"),
	};

	public static IAsyncEnumerable<Attorney> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var QueryText = """
		select	initials,
				atty_typeID,
				officeID,
				Name_Last,
				Email,
				Email1,
				active
		from	attorneys
		""";

		// The query has no filter, so inactive attorneys are returned as well, and IsActive is
		// what tells them apart.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryText, Token);
	}
}
