using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary> Represents an event in the system. </summary>
public record EventJson : JsonBase
#region Properties
{
	/// <summary>
	/// Builds the debugger display as type, title, then notes as a postfix. Notes can be long free
	/// text, so it is placed last to keep the type and title readable in the debugger.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder(Builder) //
																						  .Type.Add(CalendarEventType) //
																						  .Data.Add(Title) //
																						  .Postfix.Add(Notes);

	/// <summary> List of attendees for the event. </summary>
	public ImmutableArray<EventAttendeeJson>? Attendees { get; init; }

	/// <summary> Title of the event. </summary>
	public string? Title { get; init; }

	/// <summary> Indicates if the event is an all-day event. </summary>
	public bool AllDay { get; init; }

	/// <summary> Start date and time of the event. </summary>
	public DateTime Start { get; init; }

	/// <summary> End date and time of the event. </summary>
	public DateTime End { get; init; }

	/// <summary> URL for event details. </summary>
	public string? DetailsUrl { get; init; }

	/// <summary> Location of the event. </summary>
	public string? Location { get; init; }

	/// <summary> Notes for the event. </summary>
	public string? Notes { get; init; }

	/// <summary> Type of the calendar event. </summary>
	public string? CalendarEventType { get; init; }

	/// <summary> ID of the calendar event. </summary>
	public string? CalendarEventId { get; init; }

	/// <summary> ID of the associated project. </summary>
	public long? ProjectId { get; init; }

	/// <summary> Creator ID of the event. </summary>
	public long? CreatorId { get; init; }

	/// <summary> Owner ID of the event. </summary>
	public long OwnerId { get; init; }

	/// <summary> Unique ID of the event. </summary>
	public string? EventUniqueId { get; init; }
}
#endregion
