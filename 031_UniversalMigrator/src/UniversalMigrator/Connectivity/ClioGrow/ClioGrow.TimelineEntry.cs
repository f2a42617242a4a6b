/*
 * Records describing the kinds of timeline entry (email, note, form, text message, document, task,
 * and an unknown kind with no fields of its own), each deriving from JsonBase with init-only
 * properties. Every kind except the unknown one overrides GetDebuggerDisplayBuilder to extend the
 * base display with one identifying field, such as a subject, title, body or description.
 */
using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ClioGrow;

public partial record EmailTimelineEntryJson : JsonBase
{
	public string From { get; init; }
	public string To { get; init; }
	public string Subject { get; init; }
	public string Body { get; init; }
	/// <summary>
	/// Kept as a raw string, unlike the DateTimeJson timestamps on notes and tasks, so no date
	/// parsing happens here.
	/// </summary>
	public string Send_Time { get; init; }
	public long? User_Id { get; init; }
	public long? Contact_Id { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder (Builder).Data.Add (Subject);
}
public partial record NoteTimelineEntryJson : JsonBase
{
	public string Subject { get; init; }
	public string Body { get; init; }
	public string Formatted_Body { get; init; }
	public DateTimeJson Created_At { get; init; }
	public DateTimeJson Updated_At { get; init; }
	public long Noteable_Id { get; init; }
	public PolymorphicJsonType Noteable_Type { get; init; }
	public string PathName { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder (Builder).Data.Add (Subject);
}
/// <summary>
/// Adds no properties, so it carries only what JsonBase holds, and its debugger display is the base
/// one unchanged.
/// </summary>
public record UnknownTimelineEntryJson : JsonBase
{
}
public record FormTimelineEntryJson : JsonBase
{
	public string Title { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder (Builder).Data.Add (Title);
}
public partial record TextMessageTimelineEntryJson : JsonBase
{
	public string Body { get; init; }
	public string From { get; init; }
	public string To_Name { get; init; }
	public string To_Number { get; init; }
	public string Status { get; init; }
	public string Message_Type { get; init; }
	public string Format_Type { get; init; }
	public string Deliver_At { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder (Builder).Data.Add (Body);
}
public record DocumentTimelineEntryJson : JsonBase
{
	public string Title { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder (Builder).Data.Add (Title);
}
public partial record TaskTimelineEntryJson : JsonBase
{
	public string Description { get; init; }
	public bool Completed { get; init; }
	public long? Item_Id { get; init; }
	/// <summary>
	/// Non-nullable, so an entry without a value holds default(DateTime) rather than null.
	/// </summary>
	public System.DateTime Due_Date_Iso { get; init; }
	/// <summary>
	/// Nullable, so an absent list (null) stays distinct from an empty one.
	/// </summary>
	public ImmutableArray<string>? Assigned { get; init; }
	public string PathName { get; init; }
	public DateTimeJson? Created_At { get; init; }
	public DateTimeJson? Completed_On { get; init; }
	/// <summary>
	/// The ids of the users the task is assigned to.
	/// </summary>
	public ImmutableArray<string>? Assigned_User_reminders { get; init; }
	public ImmutableArray<LinkedContactJson>? Linked_contacts { get; init; }
	/// <summary>
	/// Chains the base display, then the description, then a completion status taken from
	/// Completed, so the debugger shows both the task's text and whether it is done.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder (Builder).Data.Add (Description).Status.IsComplete(Completed);
}

/// <summary>
/// A contact that a task is linked to, named by its id alone.
/// </summary>
public record LinkedContactJson : System.Text.Json.JsonRecord<string>;
