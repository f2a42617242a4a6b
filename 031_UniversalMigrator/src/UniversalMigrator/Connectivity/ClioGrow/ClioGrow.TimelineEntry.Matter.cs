using System;
using System.Globalization;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ClioGrow;

// What a matter's timeline gives beside the fields that the contact timeline reads: the entry's time,
// its text, its direction, the people and numbers on either side, the thread and matter it belongs
// to, a calendar entry's own record, and a task's name, status, matters and assignee. Where a
// record already holds a member under another name, the new name reads it (JsonIgnore); the
// others are the service's own fields, named after themselves as their neighbours are.

/// <summary>
/// A user, a contact or a team as a timeline entry names it: its id, name and e-mail address.
/// </summary>
public record TimelineEntityJson : DisplayRecord
{
	public long? Id { get; init; }
	public string? Name { get; init; }
	public string? Email_Address { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}

/// <summary>
/// A matter as a timeline entry links it: its id and display number.
/// </summary>
public record TimelineMatterJson : DisplayRecord
{
	public long? Id { get; init; }
	public string? DisplayNumber { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(DisplayNumber);
}

/// <summary>
/// The matter of a calendar entry (a calendar entry links its matter, a task its own).
/// </summary>
public record CalendarEntryMatterJson : TimelineMatterJson;

/// <summary>
/// The thread that a text message or an e-mail belongs to, and the matter of that thread.
/// </summary>
public record TimelineCommunicationJson : DisplayRecord
{
	public ulong Id { get; init; }
	public TimelineMatterJson? Matter { get; init; }
}

/// <summary>
/// A phone number on one side of a text message, with the name it stands for.
/// </summary>
public record TimelinePhoneNumberJson : DisplayRecord
{
	public string? Name { get; init; }
	public string? PhoneNumber { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(PhoneNumber);
}

/// <summary>
/// A calendar entry as a matter's timeline holds it.
/// </summary>
public record CalendarTimelineEntryEntryJson : DisplayRecord
{
	public long Id { get; init; }
	public string? Subject { get; init; }
	public string? Description { get; init; }
	public DateTimeOffset? Start_Date { get; init; }
	public DateTimeOffset? End_Date { get; init; }
	public bool All_Day { get; init; }
	public bool Alert { get; init; }

	/// <summary>
	/// Read without a null check by the matter timeline, so it is never null unless the JSON says so.
	/// </summary>
	public CalendarEntryMatterJson Matter { get; init; } = new();

	public CalendarTimelineEntryParticipantJson?[] Participants { get; init; } = [];

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
}

/// <summary>
/// One attendee of a calendar entry: a contact (Client) or a user, told apart by Is_Contact, with
/// the answer it gave.
/// </summary>
public record CalendarTimelineEntryParticipantJson : DisplayRecord
{
	public long? Id { get; init; }
	public bool Is_Contact { get; init; }
	public TimelineEntityJson? Client { get; init; }
	public TimelineEntityJson? User { get; init; }
	public string? Status { get; init; }
}

/// <summary>
/// A task's status: its id and name (e.g. completed).
/// </summary>
public record TaskTimelineEntryStatusJson : DisplayRecord
{
	public string? Id { get; init; }
	public string? Name { get; init; }
}

/// <summary>
/// Whether a task is past its due date.
/// </summary>
public record TaskTimelineEntryDueDateInfoJson : DisplayRecord
{
	public bool Overdue { get; init; }
}

/// <summary>
/// Who a task is assigned to: a user or a team.
/// </summary>
public record TaskTimelineEntryAssigneeJson : DisplayRecord
{
	public TaskTimelineEntryAssigneeUserJson? User { get; init; }
	public TimelineEntityJson? Team { get; init; }
}

/// <summary>
/// A user that a task is assigned to, in the form of the assignment or of the user finder.
/// </summary>
public record TaskTimelineEntryAssigneeUserJson : DisplayRecord
{
	public TimelineEntityJson? AsAssigned { get; init; }
	public TimelineEntityJson? AsFinderUser { get; init; }
}

public partial record NoteTimelineEntryJson
{
	/// <summary>
	/// The note's time: when it was last updated, or else when it was made.
	/// </summary>
	[JsonIgnore]
	public DateTimeOffset? Timestamp => Updated_At?.Iso ?? Created_At?.Iso;
}

public partial record EmailTimelineEntryJson
{
	/// <summary>
	/// The time the e-mail was sent (Send_Time); null when that is blank or no time.
	/// </summary>
	[JsonIgnore]
	public DateTimeOffset? Timestamp => TimelineEntryTimes.Parse(Send_Time);

	/// <summary>
	/// The e-mail's text (Body).
	/// </summary>
	[JsonIgnore]
	public string Text => Body;

	public bool Is_Outgoing { get; init; }
	public TimelineCommunicationJson? Communication { get; init; }
	public TimelineEntityJson?[] Sender_Users { get; init; } = [];
	public TimelineEntityJson?[] Recipient_Users { get; init; } = [];
	public TimelineEntityJson?[] Sender_Clients { get; init; } = [];
	public TimelineEntityJson?[] Recipient_Clients { get; init; } = [];
}

public partial record TextMessageTimelineEntryJson
{
	/// <summary>
	/// The time the message was delivered (Deliver_At); null when that is blank or no time.
	/// </summary>
	[JsonIgnore]
	public DateTimeOffset? Timestamp => TimelineEntryTimes.Parse(Deliver_At);

	/// <summary>
	/// The message's text (Body).
	/// </summary>
	[JsonIgnore]
	public string Text => Body;

	public bool Is_Outgoing { get; init; }
	public TimelineCommunicationJson? Communication { get; init; }
	public TimelineEntityJson? Sender_User { get; init; }
	public TimelineEntityJson?[] Recipient_Users { get; init; } = [];
	public TimelineEntityJson? Sender_Client { get; init; }
	public TimelineEntityJson?[] Recipient_Contacts { get; init; } = [];
	public TimelinePhoneNumberJson[] Sender_TeamPhoneNumbers { get; init; } = [];
	public TimelinePhoneNumberJson[] Recipient_TeamPhoneNumbers { get; init; } = [];
	public TimelinePhoneNumberJson[] Sender_ContactPhoneNumbers { get; init; } = [];
	public TimelinePhoneNumberJson[] Recipient_ContactPhoneNumbers { get; init; } = [];
}

public partial record CalendarTimelineEntryJson
{
	public CalendarTimelineEntryEntryJson Entry { get; init; } = new();
}

public partial record TaskTimelineEntryJson
{
	public string? Name { get; init; }

	/// <summary>
	/// The due date (Due_Date_Iso); null where the JSON gave none.
	/// </summary>
	[JsonIgnore]
	public DateTimeOffset? Due_On => Due_Date_Iso == default ? null : new DateTimeOffset(DateTime.SpecifyKind(Due_Date_Iso, Due_Date_Iso.Kind == DateTimeKind.Unspecified ? DateTimeKind.Utc : Due_Date_Iso.Kind));

	public TaskTimelineEntryStatusJson? Status { get; init; }
	public TimelineMatterJson? Matter { get; init; }
	public TimelineMatterJson?[] Matters { get; init; } = [];
	public bool? Is_Unread { get; init; }
	public TaskTimelineEntryDueDateInfoJson? DueDateInfo { get; init; }
	public TaskTimelineEntryAssigneeJson? Assignee { get; init; }
}

internal static class TimelineEntryTimes
{
	/// <summary>
	/// Reads a time as the service writes it (ISO 8601); null for a blank or unreadable text.
	/// </summary>
	public static DateTimeOffset? Parse(string? Input)
		=> DateTimeOffset.TryParse(Input, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var Output) ? Output : null;
}
