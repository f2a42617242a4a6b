/*
 * Reads client rows from the legacy client table into Client records. ListAsync builds a fixed
 * select and passes it, with Parser, to LegacyParser.ListAsync. Parser maps one reader row to one
 * record.
 */
namespace UniversalMigrator.Extract.AderantExpert.Legacy;

internal record Client : LegacyRecord<long>
{
	public required long?    Contact_Id      { get; init; }
	public required long?    Note_Id         { get; init; }
	public required string   DisplayNumber   { get; init; }
	public required string   DisplayName     { get; init; }
	public required DateTime?  Updated_At     { get; init; }

	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(DisplayName);

	/// <summary>
	/// Columns are named rather than indexed. The alias and note ids are parsed, then passed
	/// through ZeroIsNull before they are stored in the nullable Contact_Id and Note_Id.
	/// </summary>
	private static Client Parser(System.Data.DataReaderParserContext Context) => new()
	{
		Id               = Context.TryParseLong     (Columns.recordid),
		Contact_Id       = Context.TryParseLong     (Columns.client_alias).ZeroIsNull(),
		Note_Id          = Context.TryParseLong     (Columns.client_note).ZeroIsNull(),
		DisplayNumber    = Context.TryParseString   (Columns.displaynumber, DiscardEmpty: true),
		DisplayName      = Context.TryParseString   (Columns.displayname, DiscardEmpty: true),
		Updated_At       = Context.Last_Modified(Columns.datelastmod),
	};

	public static IAsyncEnumerable<Client> ListAsync(
		string                       ConnectionString,
		UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
		System.Threading.CancellationToken       Token = default
		)
	{
		var query = $"""
			select
				{Columns.recordid},
				{Columns.client_alias},
				{Columns.client_note},
				{Columns.displaynumber},
				{Columns.displayname},
				{null}      {Columns.displaylongname},
				{null}      {Columns.displaywithname},
				{Columns.datelastmod}
			from
				{Tables.aderant_client}
			""";
		// This calls LegacyParser.ListAsync, while the calendar extract calls TryListAsync. The
		// token is passed through for cancellation.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
