/*
 * Reads the legacy contact relationship type lookup view into ContactRelatedContact_Type records,
 * keyed by ContactRelationshipType_Id and holding a Subject text, through LegacyParser.ListAsync
 * with the static Parser.
 */
namespace UniversalMigrator.Extract.ValmeTia.Legacy;

internal record ContactRelatedContact_Type : LegacyRecord<string>
{
	public required string Subject { get; init; }

	/// <summary>
	/// Only Subject is added to the base display, so the debugger shows the type's text next to
	/// whatever the base adds.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);
	}

	static ContactRelatedContact_Type Parser(DataReaderParserContext Context)
	{
		return (new ContactRelatedContact_Type {
			Id = Context.TryParseString("ContactRelationshipType_Id"),
			Subject = Context.TryParseString("Subject")
		});
	}

	public static IAsyncEnumerable<ContactRelatedContact_Type> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		const string SQL = @"
SELECT *
FROM oow.vContactRelatedContact_Type";

		return (LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token));
	}
}
