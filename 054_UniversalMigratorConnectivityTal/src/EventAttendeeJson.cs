namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary> Represents an attendee of an event. </summary>
public record EventAttendeeJson : JsonBase<long>
#region Properties
{
	/// <summary>
	/// Adds UserId and PersonId to the debugger display after the base entries. Both are nullable,
	/// so an attendee may show either, both or neither, depending on whether it maps to a user or a
	/// person.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder(Builder) //
																						  .Data.AddExpression(UserId, nameof(UserId)) //
																						  .Data.AddExpression(PersonId, nameof(PersonId));

	/// <summary> Indicates if the attendee is optional. </summary>
	public bool Optional { get; init; }

	/// <summary> Information about the attendee. </summary>
	public EventAttendeeInfoJson? AttendeeInfo { get; init; }

	/// <summary> The ID of the user associated with the attendee. </summary>
	public long? UserId { get; init; }

	/// <summary> The ID of the person associated with the attendee. </summary>
	public long? PersonId { get; init; }
}
#endregion
