/*
 * Reads rows of the legacy FileDiary table into immutable Diary records. ListAsync hands a fixed
 * SELECT and the private Parser to LegacyParser.ListAsync, which passes each row to Parser as a
 * DataReaderParserContext. Parser maps columns onto properties by name. It turns the priority and
 * type letter codes into enums through DiaryPriorities and DiaryTypes. It also builds the time
 * slot bounds by adding minute offsets to the calendar day of Din_Date.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Legacy {
	/// <remarks>ԯڪܩݯڭۡכ​FileDiary</remarks>
	internal record Diary : LegacyRecord<long> {
		public required string MatterId {
			get;
			init;
		}

		public required string TemplateActionId {
			get;
			init;
		}

		public required string UserId {
			get;
			init;
		}

		/// <remarks>Cin_Priority</remarks>
		public required DiaryPriority Priority {
			get;
			init;
		}

		/// <remarks>Cin_Type</remarks>
		public required DiaryType Type {
			get;
			init;
		}

		/// <remarks>Bin_Complete</remarks>
		public required bool IsComplete {
			get;
			init;
		}

		/// <remarks>Din_Date</remarks>
		public required DateTime Date {
			get;
			init;
		}

		/// <remarks>Din_DateDue</remarks>
		public required DateTime Date_Due {
			get;
			init;
		}

		/// <remarks>Nin_TimeSlotFrom</remarks>
		public required DateTime Date_From {
			get;
			init;
		}

		/// <remarks>Nin_TimeSlotTill</remarks>
		public required DateTime Date_Till {
			get;
			init;
		}

		public required string Subject {
			get;
			init;
		}

		public required string Description {
			get;
			init;
		}

		/// <remarks>Min_Memo</remarks>
		public required string Notes {
			get;
			init;
		}

		public required string Location {
			get;
			init;
		}

		public required string HearingType {
			get;
			init;
		}

		/// <remarks>Cin_Email_From</remarks>
		public required string Email_From {
			get;
			init;
		}

		/// <remarks>Cin_Email_To1</remarks>
		public required string Email_To {
			get;
			init;
		}

		/// <remarks>Cin_Email_Cc1</remarks>
		public required string Email_Cc {
			get;
			init;
		}

		/// <remarks>Cin_Email_Bcc1</remarks>
		public required string Email_Bcc {
			get;
			init;
		}

		/// <remarks>Din_Senttime</remarks>
		public required DateTime Created_At {
			get;
			init;
		}

		/// <summary>
		/// Extends the base debugger display with Description, so a diary entry shows its
		/// instruction text when inspected.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Description)
			;
		}

		private static Diary Parser(DataReaderParserContext Context) {
			// Read first because both slot bounds below are built from the day part of this value.
			var parsedDate = Context.TryParseDateTime("Din_Date");

			// Slot columns hold minutes, read as TimeSpans, so a stored 540 becomes a span of nine
			// hours.
			var parsedTimeFrom = Context.TryParseTimeSpan("Nin_TimeSlotFrom", TimeSpanFormat.Minutes);
			var parsedTimeTill = Context.TryParseTimeSpan("Nin_TimeSlotTill", TimeSpanFormat.Minutes);
			// .Date drops the time of day of Din_Date before adding the offset, so a Din_Date at
			// 14:30 with a slot of 540 minutes gives 09:00 on that same day, not 23:30.
			var from = parsedDate.Date.Add(parsedTimeFrom);
			var till = parsedDate.Date.Add(parsedTimeTill);

			// The matter and action ids go through the context's CaseCode and ActionCode helpers
			// rather than a plain string read. Every other text column is read with
			// TryParseString(…, true).
			return new() {
				Id = Context.TryParseLong("Uin_DiaryDocEntryID"),
				MatterId = Context.CaseCode("Cch_Code"),
				TemplateActionId = Context.ActionCode("Cch_ActCode"),
				UserId = Context.TryParseString("Cch_Login", true),

				Priority = DiaryPriorities.Parse(Context.TryParseString("Cin_Priority", true)),
				Type = DiaryTypes.Parse(Context.TryParseString("Cin_Type", true)),
				IsComplete = Context.TryParseBool("Bin_Complete"),
				Date = parsedDate,
				Date_Due = Context.TryParseDateTime("Din_DateDue"),
				Date_From = from,
				Date_Till = till,

				Subject = Context.TryParseString("Cin_Subject", true),
				Description = Context.TryParseString("Cin_Instructions", true),
				Notes = Context.TryParseString("Min_Memo", true),
				Location = Context.TryParseString("Cin_Location", true),
				HearingType = Context.TryParseString("Cin_HearingType", true),
				Email_From = Context.TryParseString("Cin_Email_From", true),
				Email_To = Context.TryParseString("Cin_Email_To1", true),
				Email_Cc = Context.TryParseString("Cin_Email_Cc1", true),
				Email_Bcc = Context.TryParseString("Cin_Email_Bcc1", true),
				Created_At = Context.TryParseDateTime("Din_Senttime")
			};
		}

		public static IAsyncEnumerable<Diary> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default) {
			// Lists the columns Parser reads by name. A property added to the record needs its
			// column added here as well as in Parser.
			const string cmd = @"SELECT
	[Uin_DiaryDocEntryID],[Cch_Code],[Cch_ActCode],[Cch_Login],[Cin_Priority],[Cin_Type],[Bin_Complete],[Din_Date],[Din_DateDue],[Nin_TimeSlotFrom],[Nin_TimeSlotTill],[Cin_Subject],[Cin_Instructions],[Min_Memo],[Cin_Location],[Cin_HearingType],[Cin_Email_From],[Cin_Email_To1],[Cin_Email_Cc1],[Cin_Email_Bcc1],[Din_Senttime]
FROM
	[FileDiary] AS Diary WITH (NOLOCK)
";

			// Parser is passed as a delegate and is applied to each row read by this command.
			return LegacyParser.ListAsync<Diary>(ConnectionString, ConnectionType, Parser, cmd, Token);
		}
	}

}
