/*
 * Reads task rows from the legacy task table and maps each one to an immutable TaskEntry record.
 * ListAsync gives the table name and the private Parser to LegacyParser.ListAsync, which builds
 * each record through a DataReaderParserContext. The resulting sequence is then filtered with
 * WhereIdIsValid before it is returned.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal record TaskEntry : LegacyRecord<long>
{
	public required long? MatterId { get; init; }
	public required bool Completed { get; init; }
	public required DateTime? Completed_At { get; init; }
	public required DateTime? Due_At { get; init; }
	public required string Subject { get; init; }
	public required string Description { get; init; }
	public required long? AssignedToUserId { get; init; }
	public required TaskEntryPriority Priority { get; init; }
	public required DateTime Created_At { get; init; }
	public required long Created_By { get; init; }

	/// <summary>
	/// The debugger display appends Subject to whatever the base record already shows.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);


	private static TaskEntry Parser(DataReaderParserContext Context)
	{
		// Priority is read as a long column and converted to the priority type through
		// TaskEntryPriorities.Parse before the initializer runs.
		var p_Priority = TaskEntryPriorities.Parse(Context.TryParseLong(Strings.Priority));


		return new TaskEntry()
		{
			Id           = Context.TryParseLong(Strings.TaskId),
			MatterId     = Context.CaseId(Strings.CaseIdName).ZeroIsNull(),
			Subject      = Context.TryParseString(Strings.Subject, true),
			Description  = Context.TryParseString(Strings.Description, true),
			AssignedToUserId = Context.TryParseLong(Strings.AssignedTo),
			Completed    = Context.TryParseBool(Strings.Completed),
			Completed_At = Context.TryParseDateTime(Strings.CompletedOn).OldIsNull((DateTime?)null),
			Created_At   = Context.TryParseDateTime(Strings.CreatedOn),
			Created_By   = Context.TryParseLong(Strings.Created_By),
			Due_At       = Context.TryParseDateTime(Strings.DueDate).OldIsNull((DateTime?)null),
			Priority     = p_Priority,
		};
	}

	public static IAsyncEnumerable<TaskEntry> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string SQL_TABLE_NAME = Strings.TaskEntryTable;
		var r = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL_TABLE_NAME, Token)
								.WhereIdIsValid();

		return r;
	}
}
