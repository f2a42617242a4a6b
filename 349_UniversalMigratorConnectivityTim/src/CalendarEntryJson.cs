/*
 * Init-only record for a calendar entry with times, flags, status and an optional attendee list;
 * its debugger summary adds only the title to the base one.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.TimeSolv;

public record CalendarEntryJson : JsonBase <long> {

	public long? ProjectId { get; init; }

	public string Title { get; init; }

	public string Description { get; init; }

	public DateTime StartDateTime { get; init; }

	public DateTime EndDateTime { get; init; }

	public DateTime? DueDate { get; init; }

	public bool IsAllDayEvent { get; init; }

	public bool IsCompanyHoliday { get; init; }

	public bool IsPrivateEvent { get; init; }

	public string EventStatus { get; init; }

	public long CreatedBy { get; init; }

	public DateTime CreatedDate { get; init; }

	/// <summary>
	/// Nullable immutable array, so a missing attendee list stays distinct from an empty one.
	/// </summary>
	public ImmutableArray<CalendarEntryAttendeeJson>? Users { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder) {
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data
			.Add(Title);
	}

}
