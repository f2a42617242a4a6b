/*
 * Reads task rows from the docket table as EventEntry_Docket records. ListAsync passes a fixed
 * query and the private Parser to LegacyParser.ListAsync, which maps result rows through Parser.
 * Parser reads the separate date and time columns, combines them into one start value when both
 * are present, and cleans up the semicolon-separated assignee list.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy
{
	/// <summary>
	/// An event entry read from the docket table.
	/// </summary>
	/// <param name="Context">Potential table aliases: <c>docket</c></param>
	internal record EventEntry_Docket : LegacyRecord<long>
	{
		/// <summary>
		/// A case id of zero becomes null through ZeroIsNull.
		/// </summary>
		public required long? MatterId_CaseTable { get; init; }
		
		/// <summary>The effective start date and time of an task</summary>
		public required DateTime? Start { get; init; }
		
		/// <summary>The effective start date of an task</summary>
		public required DateOnly? Start_Date { get; init; }
		
		/// <summary>The effective start time of an task</summary>
		public required TimeOnly? Start_Time { get; init; }
		
		public required string Subject { get; init; }
		public required string Description { get; init; }
		public required bool IsComplete { get; init; }
		public required DateTime? Completed_At { get; init; }
		/// <summary>
		/// Built from the semicolon-separated assignedTo column: entries are trimmed, blanks
		/// dropped and duplicates removed, so "a; b;;a " yields [a, b].
		/// </summary>
		public required ImmutableArray<string> AssignedTo { get; init; }
		public required string AssignedBy { get; init; }

		private static EventEntry_Docket Parser(DataReaderParserContext Context)
		{
			// Start stays null unless both date_take and time_take give a value; a row with only a
			// date keeps Start_Date but has a null Start.
			DateTime? StartDateAndTime = default;
			var StartDate = Context.TryParseDateTime("date_take")
				.OldIsNull()?.ToDateOnly();
			var StartTime = Context.TryParseDateTime("time_take")
				.OldIsNull()?.ToTimeOnly();
			if (StartDate is DateOnly ThisStartDate)
				if (StartTime is TimeOnly ThisStartTime)
					StartDateAndTime = DateTimes.From(ThisStartDate, ThisStartTime);

			return new()
			{
				Id = Context.TryParseLong("docketid"),
				MatterId_CaseTable = Context.TryParseLong("docketidCTable").ZeroIsNull(),
				Subject = Context.TryParseString("subject", true)!,
				Description = Context.TryParseString("explanation", true)!,
				IsComplete = Context.TryParseBool("flagcomplete"),
				Start = StartDateAndTime,
				Start_Date = StartDate,
				Start_Time = StartTime,
				Completed_At = Context.TryParseDateTime("datecomplete").OldIsNull(),
				AssignedTo = Context.TryParseString("assignedTo", true)!
					.SplitSemicolon(System.StringSplitOptions.RemoveEmptyEntries)
					.Trim().WhereIsNotBlank().Distinct().ToImmutableArray(),
				AssignedBy = Context.TryParseString("assignedBy", true)!,
			};
		}

		public static IAsyncEnumerable<EventEntry_Docket> ListAsync
			(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// Only rows whose flagCompleteData and flagIsTask columns both equal -1 are selected.
			const string RawSql = """
						SELECT
					   docketid
					 , docketidCTable
					 , date_take
					 , time_take
					 , subject
					 , explanation
					 , flagcomplete
					 , datecomplete
					 , assignedTo
					 , assignedBy
					FROM
					   docket
					WHERE
					   flagCompleteData = -1
					   AND flagIsTask = -1
					      
				""";
			// Each column name that Parser reads must appear in this SELECT list.
			return LegacyParser.ListAsync<EventEntry_Docket>(ConnectionString, ConnectionType, Parser, RawSql, Token);
		}
	}
}
