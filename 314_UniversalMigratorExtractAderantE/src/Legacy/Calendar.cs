/*
 * Reads calendar rows from the legacy calendar table into immutable Calendar records. ListAsync
 * builds a select of every column Parser reads and hands the query, with Parser, to
 * LegacyParser.TryListAsync, which returns the records as an async sequence. Parser turns the
 * current reader row into one record through the reader context. When a field is added or removed,
 * the select list and Parser must change together.
 */
namespace UniversalMigrator.Extract.AderantExpert.Legacy;

/// <summary>
/// Id comes from the LegacyRecord&lt;long&gt; base. Every property here is required and init-only,
/// so Parser's object initializer must set each one or the record will not compile.
/// </summary>
internal record Calendar : LegacyRecord<long>
{
	public required bool   IsActive               { get; init; }
	public required long   CalendarCategory_Id    { get; init; }
	public required long   CalendarStatus_Id      { get; init; }
	public required long?  ParticipatingUser_Id   { get; init; }
	public required long?  Matter_Id              { get; init; }
	public required Guid   ExchangeMeeting_Id     { get; init; }
	public required string Subject                { get; init; }
	public required string Description            { get; init; }
	public required string Location               { get; init; }
	public required string Attendees              { get; init; }
	public required bool   Is_All_Day             { get; init; }
	public required DateTime Date_From            { get; init; }
	public required DateTime Date_Till            { get; init; }
	public required DateTime? Created_At          { get; init; }
	public required DateTime? Updated_At          { get; init; }
	public required long?  Created_By             { get; init; }
	public required long?  Updated_By             { get; init; }

	/// <summary>
	/// Appends the subject and matter id to the base debugger text, so a calendar entry can be told
	/// apart while debugging.
	/// </summary>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Subject)
		.Data.AddExpression(Matter_Id);

	/// <summary>
	/// Each property names its source column through Columns. The four text fields pass
	/// DiscardEmpty: true. The audit fields go through the Created, Created_By, Last_Modified and
	/// Last_Modified_By helpers rather than the plain TryParse calls.
	/// </summary>
	private static Calendar Parser(System.Data.DataReaderParserContext Context) => new()
	{
		Id                    = Context.TryParseLong     (Columns.recordid),
		IsActive              = Context.IsNotInactive    (Columns.inactive),
		ExchangeMeeting_Id    = Context.TryParseGuid     (Columns.exchangemeeting),
		CalendarCategory_Id   = Context.TryParseLong     (Columns.calendarcategory),
		Matter_Id             = Context.Matter_Id        (Columns.matter),
		CalendarStatus_Id     = Context.TryParseLong     (Columns.status),
		ParticipatingUser_Id  = Context.TryParseLong     (Columns.participatinguser),
		Subject               = Context.TryParseString   (Columns.subject, DiscardEmpty: true),
		Description           = Context.TryParseString   (Columns.description, DiscardEmpty: true),
		Location              = Context.TryParseString   (Columns.location, DiscardEmpty: true),
		Attendees             = Context.TryParseString   (Columns.attendees, DiscardEmpty: true),
		Is_All_Day            = Context.TryParseBoolYN   (Columns.allday),
		Date_From             = Context.TryParseDateTime (Columns.datefrom),
		Date_Till             = Context.TryParseDateTime (Columns.dateto),
		Created_At            = Context.Created          (Columns.dateadded),
		Created_By            = Context.Created_By       (Columns.userid),
		Updated_At            = Context.Last_Modified    (Columns.datelastmod),
		Updated_By            = Context.Last_Modified_By (Columns.lastmoduser),
	};

	public static System.Collections.Generic.IAsyncEnumerable<Calendar> ListAsync(
		string                       ConnectionString,
		UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
		System.Threading.CancellationToken       Token = default
		)
	{
		// Each interpolation hole inserts a column or table name from Columns or Tables, so the
		// SQL text is built only from those identifiers.
		var query = $"""
			select
				{Columns.recordid},
				{Columns.inactive},
				{Columns.exchangemeeting},
				{Columns.calendarcategory},
				{Columns.matter},
				{Columns.status},
				{Columns.participatinguser},
				{Columns.subject},
				{Columns.description},
				{Columns.location},
				{Columns.attendees},
				{Columns.allday},
				{Columns.datefrom},
				{Columns.dateto},
				{Columns.dateadded},
				{Columns.userid},
				{Columns.lastmoduser},
				{Columns.datelastmod}
			from
				{Tables.aderant_calendar}
			""";

		// The cancellation token is passed through, so a caller can stop the extract part-way
		// through enumeration.
		return LegacyParser.TryListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
