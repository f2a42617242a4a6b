/*
 * Reads task rows from a legacy database and turns each into an immutable TaskEntry record.
 * ListAsync builds a SELECT over the task table's fields. It passes that query and the static
 * Parser to LegacyParser.ListAsync, which returns the records as an async stream. Parser reads
 * each column through the DataReaderParserContext, joining separate date and time columns for the
 * due and updated stamps and mapping priority and status text to enums.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelriNix.Legacy;

/// <summary>
/// Parser also fills Id, Parent and Container, which are inherited from PolymorphicRecord. Parent
/// and Container each pair an id column with a type column.
/// </summary>
internal record TaskEntry : PolymorphicRecord
{
	/// <summary>
	/// Due_At and Updated_At each merge a date column with a separate time column, while Closed_At
	/// and Created_At come from one column each. All four pass through OldIsNull before they are
	/// stored.
	/// </summary>
	public required DateTime? Due_At { get; init; }
	public required DateTime? Closed_At { get; init; }
	public required TaskEntryStatus Status { get; init; }
	public required TaskEntryPriority Priority { get; init; }
	public required string Subject { get; init; }
	public required string Explanation { get; init; }
	public required string ExplanationNoteId { get; init; }
	public required string Conclusion { get; init; }
	public required string ConclusionNoteId { get; init; }
	public required string TypeId { get; init; }
	public required string AssignedToUserId { get; init; }
	public required string Created_By { get; init; }
	public required DateTime? Created_At { get; init; }
	public required string Updated_By { get; init; }
	public required DateTime? Updated_At { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Adds the task subject to the base debugger text.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Subject);
	}

	/// <summary>
	/// Private and static; ListAsync hands it to LegacyParser.ListAsync as the function that maps a
	/// row to a TaskEntry.
	/// </summary>
	static TaskEntry Parser(DataReaderParserContext Context)
	{
		return new TaskEntry
		{
			Id = Context.TryParseId(Fields.TaskEntry.Id),
			Parent = Context.PolymorphicId(Fields.TaskEntry.Parent_Id, Fields.TaskEntry.Parent_Type),
			Container = Context.PolymorphicId(Fields.TaskEntry.Container_Id, Fields.TaskEntry.Container_Type),
			
			Due_At = Context.TryParseDateTime(Fields.TaskEntry.Due_Date, Fields.TaskEntry.Due_Time).OldIsNull(),
			Closed_At = Context.TryParseDateTime(Fields.TaskEntry.Closed_At).OldIsNull(),

			Priority = TaskEntryPriorities.Parse(Context.TryParseString(Fields.TaskEntry.Priority)),
			Status = TaskEntryStatuses.Parse(Context.TryParseString(Fields.TaskEntry.Status)),
			AssignedToUserId = Context.TryParseId(Fields.TaskEntry.AssignedToUserId),

			Subject = Context.TryParseString(Fields.TaskEntry.Subject),
			Explanation = Context.TryParseString(Fields.TaskEntry.Explanation),
			ExplanationNoteId = Context.TryParseId(Fields.TaskEntry.ExplanationNoteId),
			Conclusion = Context.TryParseString(Fields.TaskEntry.Conclusion),
			ConclusionNoteId = Context.TryParseId(Fields.TaskEntry.ConclusionNoteId),

			TypeId = Context.TryParseId(Fields.TaskEntry.Type_Id),
			Created_At = Context.TryParseDateTime(Fields.TaskEntry.Created_At).OldIsNull(),
			Created_By = Context.TryParseId(Fields.TaskEntry.Created_By),
			Updated_At = Context.TryParseDateTime(Fields.TaskEntry.Updated_At, Fields.TaskEntry.Updated_At_Time).OldIsNull(),
			Updated_By = Context.TryParseId(Fields.TaskEntry.Updated_By),
		};
	}

	public static IAsyncEnumerable<TaskEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The SELECT list names the same 22 fields that Parser reads, so a column added to Parser
		// also belongs here.
		var query = $"""
			SELECT '{Fields.TaskEntry.Id}', '{Fields.TaskEntry.Parent_Id}', '{Fields.TaskEntry.Parent_Type}', '{Fields.TaskEntry.Container_Id}', '{Fields.TaskEntry.Container_Type}', '{Fields.TaskEntry.Due_Date}', '{Fields.TaskEntry.Due_Time}', '{Fields.TaskEntry.Closed_At}', '{Fields.TaskEntry.Priority}', '{Fields.TaskEntry.Status}', '{Fields.TaskEntry.AssignedToUserId}', '{Fields.TaskEntry.Subject}', '{Fields.TaskEntry.Explanation}', '{Fields.TaskEntry.ExplanationNoteId}', '{Fields.TaskEntry.Conclusion}', '{Fields.TaskEntry.ConclusionNoteId}', '{Fields.TaskEntry.Type_Id}', '{Fields.TaskEntry.Created_By}', '{Fields.TaskEntry.Created_At}', '{Fields.TaskEntry.Updated_By}', '{Fields.TaskEntry.Updated_At}', '{Fields.TaskEntry.Updated_At_Time}'
			FROM '{Fields.TaskEntry.INFORMATION_SCHEMA__TABLE_NAME}';
			""";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
