using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary> Represents an event owner with information about the owner and viewer of the event. </summary>
public record EventOwnerJson : JsonBase
#region Properties
{
	/// <summary>
	/// Shows only the owner's name in the debugger display. The viewer and the nested Events are
	/// left out, so an owner with many events still shows as a short line.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder(Builder) //
																						  .Data.Add(OwnerName);

	/// <summary> The ID of the event owner. </summary>
	public int OwnerId { get; init; }

	/// <summary> The name of the event owner. </summary>
	public string? OwnerName { get; init; }

	/// <summary> The ID of the event viewer. </summary>
	public int ViewerId { get; init; }

	/// <summary> The name of the event viewer. </summary>
	public string? ViewerName { get; init; }

	/// <summary> Indicates if the viewer can edit the event. </summary>
	public bool CanEdit { get; init; }

	/// <summary> Indicates if the event should be displayed. </summary>
	public bool IsDisplayed { get; init; }

	/// <summary> List of events associated with the event owner. </summary>
	public ImmutableArray<EventJson>? Events { get; init; }
}
#endregion
