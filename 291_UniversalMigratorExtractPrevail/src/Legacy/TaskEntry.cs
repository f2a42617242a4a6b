/*
 * Reads the rows of the Events table into immutable TaskEntry records that carry both created and
 * updated audit fields. ListAsync passes its fixed query and the private Parser to
 * LegacyParser.ListAsync, which calls Parser with a DataReaderParserContext to build each record.
 * Parser maps the named columns onto properties and derives the Completed flag from the completion
 * timestamp.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#pragma warning disable CA1716 // Supress conflict with VB keywords

namespace UniversalMigrator.Extract.Prevail.Legacy;

internal record TaskEntry : EditableRecord
{
	public required string Type { get; init; }
	public required string MatterId { get; init; }
	public required string EventGroupId { get; init; }
	public required string LinkId { get; init; }
	public required string MatterProcessEntryStepId { get; init; }
	public required string Subject { get; init; }
	public required string Description { get; init; }
	public required string Login { get; init; }
	public required DateOnly? Start_At { get; init; }
	public required DateOnly? Due_At { get; init; }
	public required DateTime? Completed_At { get; init; }
	public required DateTime? Remind_At { get; init; }
	public required ImmutableArray<string> AssignedTo { get; init; }
	public required string Completed_By { get; init; }
	public required bool Completed { get; init; }
	public required bool IsDeleted { get; init; }

	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
	{
		// The debugger display adds Subject to the Type part of the base output.
		return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Subject);
	}

	private static TaskEntry Parser(DataReaderParserContext Context)
	{
		// Completed is not read from a flag column. It is true only when DateTimeComplete, after
		// OldIsNull, is non-null, and Completed_At repeats that same read, so both values come
		// from one source. Due_At and Remind_At also pass through OldIsNull, but Start_At does
		// not. Remind_At is built from the two columns Reminder_Time and Reminder_Date.
		return new TaskEntry
		{
			Id = Context.TryParseId(PrevailCommon.Id),
			Type = Context.TryParseString("Entry_Type", true),
			EventGroupId = Context.TryParseString("Event_Group_ID", true),
			MatterId = Context.TryParseString("Matter_ID", true),
			LinkId = Context.TryParseString("Link_ID", true),
			MatterProcessEntryStepId = Context.TryParseString("MatterProcess_Entry_StepID", true),
			Subject = Context.TryParseString("Subject", true),
			Description = Context.TryParseString("Comment_Text", true),
			Login = Context.TryParseString(PrevailCommon.Login, true),
			Start_At = Context.TryParseDateOnly("StartDate"),
			Remind_At = Context.TryParseDateTime("Reminder_Time", "Reminder_Date").OldIsNull(),
			Due_At = Context.TryParseDateOnly("DueDate").OldIsNull(),
			AssignedTo = Context.TryParseUsers("Assigned_To"),
			Completed = Context.TryParseDateTime("DateTimeComplete").OldIsNull() is not null,
			Completed_At = Context.TryParseDateTime("DateTimeComplete").OldIsNull(),
			Completed_By = Context.TryParseString("UserCompleted", true),
			IsDeleted = Context.TryParseBool(PrevailCommon.Deleted),
			Created_At = Context.TryParseCreatedAt(),
			Created_By = Context.TryParseCreatedBy(),
			Updated_At = Context.TryParseUpdatedAt(),
			Updated_By = Context.TryParseUpdatedBy()
		};
	}

	public static IAsyncEnumerable<TaskEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The query has no filter, so rows marked deleted are not excluded here. They are listed
		// with IsDeleted set from the deleted column.
		const string Query = "select * from Events";
		return LegacyParser.ListAsync<TaskEntry>(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
