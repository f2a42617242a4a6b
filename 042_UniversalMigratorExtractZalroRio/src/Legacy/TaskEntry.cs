/*
 * Holds one legacy task row and streams all tasks from a stored procedure call.
 * LegacyParser.ListAsync runs the SQL over the given connection and applies Parser to each row,
 * yielding immutable TaskEntry records as an async stream. Parser passes the four date columns
 * through OldIsNull and both durations through DefaultIsNull before storing them. It converts the
 * numeric priority code with TaskPriorities.Parse.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

using Framework.Data;
using UniversalMigrator.Data;

using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#nullable enable

namespace UniversalMigrator.Extract.ZalroRio.Legacy
{
	internal record TaskEntry : LegacyRecord<long>
	{
		public required DateTime? Date_Started_At { get; init; }

		public required DateTime? Date_Due_At { get; init; }

		public required long? User_Id { get; init; }

		public required long? Created_By { get; init; }

		public required long? Matter_Id { get; init; }

		public required long? TaskCategory_Id { get; init; }

		public required string? Description { get; init; }

		public required long? CompletePercent { get; init; }

		public required string? Subject { get; init; }

		public required DateTime? Date_Reminder { get; init; }

		public required TaskPriority Priority { get; init; }

		public required long Status { get; init; }

		public required bool IsPrivate { get; init; }

		public required TimeSpan? Duration { get; init; }

		public required TimeSpan? DurationEstimated { get; init; }

		public required DateTime? Date_Completed { get; init; }

		/// <summary>
		/// Extends the base debugger text with the task description only.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Description);
		}

		/// <summary>
		/// Each column name comes from the matching property via nameof, so renaming a property
		/// changes which column is read. Description and Subject pass true as the second argument
		/// to TryParseString. Both durations are read in the HoursMinutsYSeconds format.
		/// </summary>
		private static TaskEntry Parser(DataReaderParserContext Context)
		{
			return new TaskEntry()
			{
				Id = Context.TryParseLong(nameof(Id)),
				Date_Started_At = Context.TryParseDateTime(nameof(Date_Started_At)).OldIsNull(),
				Date_Due_At = Context.TryParseDateTime(nameof(Date_Due_At)).OldIsNull(),
				Date_Completed = Context.TryParseDateTime(nameof(Date_Completed)).OldIsNull(),
				Date_Reminder = Context.TryParseDateTime(nameof(Date_Reminder)).OldIsNull(),
				User_Id = Context.TryParseLong(nameof(User_Id)),
				Created_By = Context.TryParseLong(nameof(Created_By)),
				Matter_Id = Context.TryParseLong(nameof(Matter_Id)),
				TaskCategory_Id = Context.TryParseLong(nameof(TaskCategory_Id)),
				Description = Context.TryParseString(nameof(Description), true),
				CompletePercent = Context.TryParseLong(nameof(CompletePercent)),
				Subject = Context.TryParseString(nameof(Subject), true),
				Priority = TaskPriorities.Parse(Context.TryParseLong(nameof(Priority))),
				Status = Context.TryParseLong(nameof(Status)),
				IsPrivate = Context.TryParseBool(nameof(IsPrivate)),
				Duration = Context.TryParseTimeSpan(nameof(Duration), TimeSpanFormat.HoursMinutsYSeconds).DefaultIsNull(),
				DurationEstimated = Context.TryParseTimeSpan(nameof(DurationEstimated), TimeSpanFormat.HoursMinutsYSeconds).DefaultIsNull()
			};
		}

		/// <summary>
		/// Parser and Token are handed to LegacyParser.ListAsync together, so row mapping and
		/// cancellation both happen inside that call. Nothing is read until the returned sequence
		/// is enumerated.
		/// </summary>
		public static IAsyncEnumerable<TaskEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string SqlQuery = @"CALL tasks_list_by_date(?)";
			return LegacyParser.ListAsync(ConnectionString, ConnectionType,
				Parser, SqlQuery, Token);
		}
	}
}
