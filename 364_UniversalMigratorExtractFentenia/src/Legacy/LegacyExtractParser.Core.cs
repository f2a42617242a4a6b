/*
 * Loads calendar rows from the legacy database as immutable records. BaseRecord holds the Guid key
 * plus the display and audit fields that records share, and CalendarEntryOutlookItem adds the
 * calendar fields. ListAsync hands a fixed SQL statement and the private Parser to
 * LegacyParser.ListAsync and returns its asynchronous sequence unchanged. Parser reads columns by
 * the aliases the statement assigns, so renaming an alias in the SQL needs the same change in
 * Parser.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

using CsvHelper;
using UniversalMigrator.Storage.Legacy;


/// <summary>
/// Every property is required and init-only, so each derived record must set all of them when it is
/// built and cannot change them afterwards.
/// </summary>
internal abstract record BaseRecord : LegacyRecord<Guid>
{
	public required String                         DisplayName     { get; init; }
	public required String                         DisplayText     { get; init; }
	public required DateTime                       Created_At_Utc  { get; init; }
	public required DateTime                       Updated_At_Utc  { get; init; }
	public required Guid?                          Created_By      { get; init; }
	public required Guid?                          Updated_By      { get; init; }

	/// <summary>
	/// Appends DisplayName to the debugger text the base record builds, so derived records that
	/// defer to this override also show it.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(DisplayName);
}


internal record CalendarEntryOutlookItem : BaseRecord
{
	public required Guid                     SharedItemId       { get; init; }
	public required Guid?                    MatterId           { get; init; }
	/// <summary>
	/// Filled from the participating_users column through SplitPipe with empty entries removed; as
	/// a hash set, a user listed twice appears only once.
	/// </summary>
	public required ImmutableHashSet<string> ParticipatingUsers { get; init; }
	public required String?                  Location           { get; init; }
	public required String?                  Description        { get; init; }
	public required Boolean                  AllDay             { get; init; }
	public required DateTime?                Date_From_Local    { get; init; }
	public required DateTime?                Date_Till_Local    { get; init; }


	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

	/// <summary>
	/// Each key passed to Context is a column alias from the statement in ListAsync; for example,
	/// matter_id is what the SQL takes from physmattercontact_id.
	/// </summary>
	private static CalendarEntryOutlookItem Parser(DataReaderParserContext Context) => new()
	{
		Id                    = Context.Id("id"),
		SharedItemId          = Context.TryParseGuid("shared_item_id"),
		ParticipatingUsers    = [.. Context.TryParseString("participating_users", true).SplitPipe(StringSplitOptions.RemoveEmptyEntries)],
		MatterId              = Context.MatterId("matter_id"),
		Location              = Context.TryParseString("location", true),
		Description           = Context.TryParseString("description", true),
		AllDay                = Context.TryParseBool("all_day"),
		Date_From_Local       = Context.TryParseDateTime("date_from_local").OldIsNull(null),
		Date_Till_Local       = Context.TryParseDateTime("date_till_local").OldIsNull(null),
		// The query selects no display name, so it is read only where the result has one.
		DisplayName           = Context.ColumnNames.Contains("DisplayName") ? Context.DisplayName() : null,
		DisplayText           = Context.DisplayText("display_text"),
		Created_At_Utc        = Context.Created_At("created_at_utc"),
		Updated_At_Utc        = Context.Updated_At("updated_at_utc"),
		Created_By            = Context.Created_By("created_by"),
		Updated_By            = Context.Updated_By("updated_by")
	};
	public static IAsyncEnumerable<CalendarEntryOutlookItem> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The LEFT OUTER JOIN keeps calendar rows that have no matching office contact and leaves
		// display_text NULL for them, and with no WHERE clause every calendar row is read.
		String Statement = """

			SELECT cal.id,
			       cal.shared_item_id,
			       cal.participating_users,
			       cal.physmattercontact_id AS matter_id,
			       cal.location,
			       cal."description",
			       cal.all_day,
			       cal.date_from_local,
			       cal.date_till_local,
			       cal.creator_entry_id AS created_by,
			       cal."owner" AS updated_by,
			       office.office_matter_contact_name AS display_text,
			       cal.meeting_set_date AS created_at_utc,
			       cal.last_modified_at AS updated_at_utc
			FROM public.calendar AS cal
			LEFT OUTER JOIN public.vw_physmatter_office_matter_contact AS office
			     ON office.entry_id = cal.physmattercontact_id
			
		""";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Statement, Token);
	}
}
