/*
 * Reads task rows from a legacy database into immutable TaskEntry records. ListAsync builds a
 * constant select command and passes it, together with Parser, to LegacyParser.ListAsync, then
 * returns that asynchronous sequence unchanged. Parser maps columns onto properties and joins a
 * separate reminder date and time pair into one value.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy;

internal partial record TaskEntry : LegacyRecord<long>
{
	public required string MatterId { get; init; }
	public required string UsreId { get; init; }
	public required string ContactId { get; init; }
	public required string Description { get; init; }
	public required string Stage { get; init; }
	public required string Priority { get; init; }
	public required bool IsComplete { get; init; }
	public required DateOnly? Date_Due { get; init; }
	public required DateOnly? Date_Started { get; init; }
	public required DateOnly? Date_Completed { get; init; }
	/// <summary>
	/// Comes from two columns, a date and a time, which TryParseDateTime combines in Parser.
	/// </summary>
	public required DateTime? Date_Reminder { get; init; }

	/// <summary>
	/// This property is not required and Parser never assigns it, so parsed entries keep the
	/// default false.
	/// </summary>
	public bool IsActive { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Adds Description to the base display data so the debugger shows the task text.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Description);
	}

	/// <summary>
	/// The object initializer must assign every required member or the code will not compile, which
	/// is why IsActive alone may be left out.
	/// </summary>
	private static TaskEntry Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseLong(TASK_ID),
			MatterId = Context.TryParseString(TASK_MATTER, true)!,
			UsreId = Context.TryParseString(TASK_USREID, true)!,
			ContactId = Context.TryParseString(TASK_CONTACT, true)!,
			Description = Context.TryParseString(TASK_DESCRIPTION, true)!,
			Stage = Context.TryParseString(TASK_STAGE, true)!,
			Priority = Context.TryParseString(TASK_PRIORITY, true)!,
			IsComplete = Context.TryParseBool(TASK_COMPLETE),
			Date_Due = Context.TryParseDateOnly(TASK_DUEDATE).OldIsNull(),
			Date_Started = Context.TryParseDateOnly(TASK_STARTED).OldIsNull(),
			Date_Completed = Context.TryParseDateOnly(TASK_COMPLETED).OldIsNull(),
			Date_Reminder = Context.TryParseDateTime(TASK_REMINDER_DATE, TASK_REMINDER_TIME).OldIsNull()
			//AutoInc field ignored in import
			//TenantUniqueId ignored in import
			//OnlineId ignored in import
		};

	public static IAsyncEnumerable<TaskEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Constant concatenation fixes the query text at compile time, and no filter or parameter
		// is added.
		const string sqlCommand = LEGACY_SELECT + TASK_TABLE;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sqlCommand, Token);
	}
}
