/*
 * Activity and calendar timeline entries are held as records with optional, init-only fields. Each
 * record extends the base debugger display with one text: the message for activity entries and the
 * name for calendar entries.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ClioGrow;

public record class ActivityTimelineEntryJson : JsonBase
{
	public string? Message { get; init; } = default!;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Message);
}

public partial record class CalendarTimelineEntryJson : JsonBase
{
	public string? Name { get; init; } = default!;

	public string? Description { get; init; } = default!;

	public long? Contact_Id { get; init; } = default!;

	public long? Matter_Id { get; init; } = default!;

	public long? Creator_Id { get; init; } = default!;

	/// <summary>
	/// Null means no list was given, which is different from an empty list.
	/// </summary>
	public ImmutableList<long>? User_Calendars { get; init; } = default!;

	public long? Duration { get; init; } = default!;

	/// <summary>
	/// Only the name is shown, so calendar entries that share a name look alike in the debugger.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Name);
}
