/*
 * Finds duplicate calendar entries by projecting each entry onto a record of the compared fields
 * and using the record's generated equality and hash. Because Equals and GetHashCode both use that
 * same record, they stay in step. A null entry maps to a null record, so two nulls are equal, and
 * a null never equals a non-null entry.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Extract.TimeMatters.Legacy;

/// <summary>
/// Two calendar entries count as duplicates when contact, matter, local date, duration and
/// description all match; other fields, such as the staff, are ignored.
/// </summary>
internal class CalendarEntryDuplicateComparer : IEqualityComparer<CalendarEntry>
{
	public static CalendarEntryDuplicateComparer Instance { get; } = new();

	public bool Equals(CalendarEntry? x, CalendarEntry? y)
	{
		// Strings are compared ordinally, so two entries whose descriptions are Call and call are
		// not duplicates.
		return CalendarEntryDuplicateRecord.FromCalendarEntry(x) == CalendarEntryDuplicateRecord.FromCalendarEntry(y);
	}

	public int GetHashCode([DisallowNull] CalendarEntry obj)
	{
		return CalendarEntryDuplicateRecord.FromCalendarEntry(obj).GetHashCode();
	}

	internal record CalendarEntryDuplicateRecord : DisplayRecord
	{
		public required string? ContactId { get; init; }

		public required string? MatterId { get; init; }

		/// <summary>
		/// The whole DateTime is compared, including the time of day. Entries on the same day at
		/// 09:00 and at 10:00 therefore give unequal records.
		/// </summary>
		public required DateTime? Date_Local { get; init; }

		public required TimeSpan Duration { get; init; }

		public required string? Description { get; init; }

		[return: NotNullIfNotNull(nameof(Input))]
		public static CalendarEntryDuplicateRecord? FromCalendarEntry(CalendarEntry? Input)
		{
			CalendarEntryDuplicateRecord? Output = default;
			if (Input is not null)
			{
				Output = new()
				{
					ContactId = Input.ContactId,
					MatterId = Input.MatterId,
					Date_Local = Input.Date_Local,
					Duration = Input.Duration,
					Description = Input.Description,
				};
			}

			return Output;
		}
	}
}
