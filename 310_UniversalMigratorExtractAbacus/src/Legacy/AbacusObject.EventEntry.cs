/*
 * Reads rows of the schema's event table into EventEntry records. Parser combines several columns
 * into derived values: a start time shifted by a minute offset, an end time a number of hours
 * later, a priority, an Appointment or Event type, and an optional timestamp parsed from a
 * fixed-width string. ListAsync passes Parser and a select statement to LegacyParser, which
 * streams the records ordered by started, who and where.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Abacus.Legacy
{
	/// <summary>
	/// Represents an Abacus event entry.
	/// </summary>
	internal record EventEntry
		: AbacusObject
	{
		public required EventEntryType RecordType { get; init; }

		public required EventEntryPriority Priority { get; init; }

		public required ImmutableArray<WhoId> Who { get; init; }

		public required string What { get; init; }

		public required string Where { get; init; }

		public required string Status { get; init; }

		public required DateTime Date_From { get; init; }

		public required DateTime Date_Till { get; init; }

		public required DateTime? TimeStamp { get; init; }

		public required string Note { get; init; }

		public required string Created_By { get; init; }

		public required DateTime Created_At { get; init; }

		public required string ContactId { get; init; }

		public required string MatterId { get; init; }

		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(
			DisplayBuilder Builder)
		{
			// The debugger view adds only the note text.
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Note);
		}

		/// <summary>
		/// Constructs a new instance of <see cref="EventEntry"/> from a database reader.
		/// </summary>
		private static EventEntry Parser(DataReaderParserContext Context)
		{
			var who = Context.Who("who");
			var what = Context.TryParseString("what")!;
			var when = Context.When();
			var where = Context.Where();
			var status = Context.TryParseString("status")!;
			// After ZeroIsNull, minutes is nullable, and whether it is null later decides the
			// record type.
			var minutes = Context.TryParseLong("f_aehmn").ZeroIsNull();
			var hours = Context.TryParseDouble("f_aehhn");
			// For a start of 09:00, 30 minutes and 1.5 hours give Date_From 09:30 and Date_Till
			// 11:00; AddHours keeps the fractional part.
			var date_from = when.AddMinutes(minutes ?? 0);
			var date_till = date_from.AddHours(hours);
			var priority = EventEntryPriorities.Parse(Context.TryParseLong("f_aehpn"));
			// Only a row with no minute offset and zero hours becomes an Appointment; any offset
			// or duration makes it an Event.
			var type = minutes == null && hours == 0
				? EventEntryType.Appointment
				: EventEntryType.Event;

			DateTime? timestamp = null;
			var str = Context.TryParseString("stamp")!;
			// The stamp is read as four year digits followed by two digits each for month, day,
			// hour, minute and second; any other length leaves TimeStamp null.
			if (str.Length == 14)
			{
				var stamp_year = str[..4].Parse().AsInt().TryGetValue() ?? 0;
				var stamp_month = str[4..6].Parse().AsInt().TryGetValue() ?? 0;
				var stamp_day = str[6..8].Parse().AsInt().TryGetValue() ?? 0;
				var stamp_hour = str[8..10].Parse().AsInt().TryGetValue() ?? 0;
				var stamp_minute = str[10..12].Parse().AsInt().TryGetValue() ?? 0;
				var stamp_second = str[12..14].Parse().AsInt().TryGetValue() ?? 0;

				// Time parts that fail to parse fall back to 0, but a zero year, month or day
				// drops the stamp entirely. Out-of-range values such as month 13 also drop the
				// stamp.
				if (stamp_year > 0 && stamp_month is > 0 and <= 12 && stamp_day > 0
					&& stamp_day <= DateTime.DaysInMonth(stamp_year, stamp_month)
					&& stamp_hour is >= 0 and < 24 && stamp_minute is >= 0 and < 60
					&& stamp_second is >= 0 and < 60)
					timestamp = new DateTime(stamp_year, stamp_month, stamp_day, stamp_hour, stamp_minute, stamp_second);
			}

			// Created_By and Created_At are read through Operator and Entry from the step and
			// started columns.
			return new EventEntry
			{
				Id = Context.Id(),
				PrimaryKey = Context.PrimaryKey(),
				SafeId = Context.SafeId(),

				RecordType = type,
				Priority = priority,
				Who = who,
				What = what,
				Where = where,
				Status = status,
				Date_From = date_from,
				Date_Till = date_till,
				Note = Context.TryParseString("notes")!,
				TimeStamp = timestamp,
				Created_By = Context.Operator("step"),
				Created_At = Context.Entry("started"),
				ContactId = Context.TryParseString("contact_id")!,
				MatterId = Context.TryParseString("matter_id")!,
			};
		}

		/// <summary>
		/// Iterates over <b>all</b> source <see cref="EventEntry"/> rows.
		/// </summary>
		public static IAsyncEnumerable<EventEntry> ListAsync(
			string ConnectionString,
			DatabaseConnectionType ConnectionType,
			string Schema,
			CancellationToken Token = default)
		{
			// Schema is placed verbatim before the table name; rows are ordered by their started
			// value, then by who and where.
			var evt_sql = global::UniversalMigrator.Extract.Abacus.Legacy.Statements.__SELECT_SQL
				+ Schema
				+ ".[event] ORDER BY [started], [who], [where]";
			return LegacyParser.ListAsync(
				ConnectionString,
				ConnectionType,
				Parser,
				evt_sql,
				Token);
		}
	}
}
