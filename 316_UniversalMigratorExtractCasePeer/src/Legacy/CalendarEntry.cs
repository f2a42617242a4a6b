/*
 * Reads calendar entry rows from a legacy database into immutable records. ListAsync gives
 * LegacyParser a SELECT on the table named by MutableName, ordered by the id column, together with
 * Parser. Parser maps each row's columns, named through CalendarEntryCollection, onto a
 * CalendarEntry, and turns the numeric type code into a CalendarEntryType through
 * CalendarEntryTypes.Parse. The debugger display adds the type and subject to the base display.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Extract.CasePeerDb.MigrationItems;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

internal static class CalendarEntryTypes
{
	/// <summary>
	/// Codes 1 through 6 map one-to-one onto Type1 through Type6. Any other value, such as 0, 7 or
	/// a negative number, gives Unknown rather than throwing, so a row with an unrecognised code
	/// still yields a record.
	/// </summary>
	public static CalendarEntryType Parse(
		Int64 Input
	) => Input switch
	{
		1 => CalendarEntryType.Type1,
		2 => CalendarEntryType.Type2,
		3 => CalendarEntryType.Type3,
		4 => CalendarEntryType.Type4,
		5 => CalendarEntryType.Type5,
		6 => CalendarEntryType.Type6,
		_ => CalendarEntryType.Unknown,
	};
}

internal record CalendarEntry : LegacyRecord<Int64>
{
	public required CalendarEntryType Type { get; init; }
	public required Int64? MatterId { get; init; }
	public required Boolean IsAllDay { get; init; }
	public required String Subject { get; init; }
	public required String Description { get; init; }
	public required String Location { get; init; }
	public required DateTime Date_From { get; init; }
	public required DateTime Date_Till { get; init; }
	public required Int64 Created_By { get; init; }
	public required DateTime Created_At { get; init; }
	public required DateTime Updated_At { get; init; }

	/// <summary>
	/// The debugger text is the base display plus the entry type and the subject.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder
	) => base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Type)
		.Data.Add(Subject);

	/// <summary>
	/// Every column name comes from a CalendarEntryCollection descriptor, so renaming a column
	/// there changes what is read here. Subject, Description and Location pass true as
	/// TryParseString's second argument. MatterId goes through ZeroIsNull before it is stored in
	/// the nullable property.
	/// </summary>
	private static CalendarEntry Parser(DataReaderParserContext Context)
	{
		var Type = CalendarEntryTypes.Parse(Context.TryParseLong(CalendarEntryCollection._Type.Name));

		return new()
		{
			Id = Context.Id(CalendarEntryCollection._Id.Name),
			MatterId = Context.MatterId(CalendarEntryCollection._MatterId.Name).ZeroIsNull(),
			IsAllDay = Context.TryParseBool(CalendarEntryCollection._IsAllDay.Name),
			Type = Type,
			Subject = Context.TryParseString(CalendarEntryCollection._Subject.Name, true),
			Description = Context.TryParseString(CalendarEntryCollection._Description.Name, true),
			Location = Context.TryParseString(CalendarEntryCollection._Location.Name, true),
			Date_From = Context.TryParseDateTime(CalendarEntryCollection._Date_From.Name),
			Date_Till = Context.TryParseDateTime(CalendarEntryCollection._Date_Till.Name),
			Created_By = Context.TryParseLong(CalendarEntryCollection._Created_By.Name),
			Created_At = Context.Created_At(CalendarEntryCollection._Created_At.Name),
			Updated_At = Context.Updated_At(CalendarEntryCollection._Updated_At.Name),
		};
	}

	/// <summary>
	/// Rows are requested in ascending id order, so the async stream yields records sorted by Id.
	/// The table name is MutableName wrapped in square brackets, and Token is forwarded to
	/// LegacyParser.
	/// </summary>
	public static IAsyncEnumerable<CalendarEntry> ListAsync(
		String ConnectionString,
		DatabaseConnectionType ConnectionType,
		System.Threading.CancellationToken Token = default
	) => LegacyParser.ListAsync(
		ConnectionString,
		ConnectionType,
		Parser,
		$"SELECT * FROM [{MutableName}] ORDER BY {CalendarEntryCollection._Id.Name} ASC",
		Token
	);
}
