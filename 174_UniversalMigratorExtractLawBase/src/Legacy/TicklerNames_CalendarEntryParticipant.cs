/*
 * Defines an immutable record for one row of the TicklerNames_CalendarEntryParticipant table,
 * linking a calendar entry id to a login and a flag that marks the owner. The record derives from
 * the non-generic LegacyRecord, and Parser sets no Id; instead, the debugger display builds an id
 * from CalendarEntryId and Login. ListAsync streams every row through LegacyParser.ListAsync, with
 * Parser building each record.
 */
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawBase.Legacy;

/// <summary>
/// Participant record for <see cref="TicklerNames_CalendarEntry"/>.
/// </summary>
internal record TicklerNames_CalendarEntryParticipant : LegacyRecord
{
	private readonly long calendarEntryId;
	private readonly string login;
	private readonly bool owner;

	public long CalendarEntryId
	{
		get
		{
			return calendarEntryId;
		}
		init
		{
			calendarEntryId = value;
		}
	}
	public string Login
	{
		get
		{
			return login;
		}
		init
		{
			login = value;
		}
	}
	public bool Owner
	{
		get
		{
			return owner;
		}
		init
		{
			owner = value;
		}
	}

	/// <summary>
	/// Fills three builder sections in order: Id gets the combined key (for example, entry 42 with
	/// login "jdoe" shows "42/jdoe"), Data gets Login, and Status gets the owner flag.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return
		   base.GetDebuggerDisplayBuilder(Builder)
		      .Id.Add($"{CalendarEntryId}/{Login}")
		      .Data.Add(Login)
		      .Status.IsOwner(Owner);
	}

	/// <summary>
	/// Parses a <see cref="TicklerNames_CalendarEntryParticipant"/> from the data reader.
	/// </summary>
	private static TicklerNames_CalendarEntryParticipant Parser(DataReaderParserContext Context)
	{
		// Columns are looked up by the property names through nameof, and Owner is read as a bool
		// column.
		return new TicklerNames_CalendarEntryParticipant
		{
			CalendarEntryId = Context.TryParseLong(nameof(CalendarEntryId)),
			Login           = Context.TryParseString(nameof(Login), true),
			Owner           = Context.TryParseBool(nameof(Owner))
		};
	}

	/// <summary>
	/// Enumerates all records from TicklerNames_CalendarEntryParticipant table.
	/// </summary>
	public static IAsyncEnumerable<TicklerNames_CalendarEntryParticipant> ListAsync(
		string                ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken     Token = default)
	{
		const string query = "SELECT * FROM TicklerNames_CalendarEntryParticipant";
		return
			LegacyParser
			             .ListAsync(ConnectionString, ConnectionType, (DataReaderParserFactory<TicklerNames_CalendarEntryParticipant, DataReaderParserContext>)Parser, query, Token);
	}

	/// <summary>
	/// Only login needs null! here, because calendarEntryId and owner are value types; the real
	/// values come from the object initializer in Parser.
	/// </summary>
	public TicklerNames_CalendarEntryParticipant()
	{
		login = null!;
	}
}
