/*
 * Record shapes for calendar events, event types, tasks and e-mail messages. The list records add
 * nothing to JsonRecord<long>, while each item record wraps its data in one nested object. The
 * event and task items implement IHasId<long> by lifting the nested object's id, and the
 * event-type and message items do not.
 */
namespace UniversalMigrator.Connectivity.MerusCase;

public record CalendarEntryListJson : JsonRecord<long>;

/// <summary>
/// One calendar event with its contacts and assignees.
/// </summary>
public record CalendarEntryItemJson : JsonRecord, IHasId<long>
{
	public CalendarEntryItemJsonData? Event { get; init; }

	/// <summary>
	/// A missing Event gives 0 rather than null, so every item whose Event is absent shares the id
	/// 0.
	/// </summary>
	public long Id => Event?.Id ?? default;
}

public record CalendarEntryItemJsonData : JsonRecord<long>
{
	public string? Event_Title { get; init; }
	public string? Notes { get; init; }
	public string? Where { get; init; }
	public DateTimeOffset? Event_Date_Start { get; init; }
	public DateTimeOffset? Event_Date_End { get; init; }
	/// <summary>
	/// An int rather than a bool, like the Is_Primary flags on the contact records.
	/// </summary>
	public int Is_Private { get; init; }
	public DateTimeOffset? Created { get; init; }
	public DateTimeOffset? Modified { get; init; }
	public long? Event_Type_Id { get; init; }
	public long? Case_File_Id { get; init; }
	/// <summary>
	/// Nullable, so an absent list is null rather than a default ImmutableArray, whose Length and
	/// enumeration would throw.
	/// </summary>
	public ImmutableArray<CalendarEntryItemJsonContact>? Contacts { get; init; }

	/// <summary>
	/// The assignees by their key.
	/// </summary>
	public ImmutableDictionary<string, CalendarEntryItemJsonAssignee>? Assignees { get; init; }
}

public record CalendarEntryItemJsonContact : JsonRecord
{
	public long? Contact_Id { get; init; }
}

public record CalendarEntryItemJsonAssignee : JsonRecord
{
	public string? User_Id { get; init; }
	public long? Contact_Id { get; init; }
	public string? Email { get; init; }
	public string? First_Name { get; init; }
	public string? Last_Name { get; init; }
}

public record CalendarEntryCategoryListJson : JsonRecord<long>;

/// <summary>
/// Does not implement IHasId&lt;long&gt;, so its id is reached only through EventType.
/// </summary>
public record CalendarEntryCategoryItemJson : JsonRecord
{
	public CalendarEntryCategoryItemJsonData? EventType { get; init; }
}

public record CalendarEntryCategoryItemJsonData : JsonRecord<long>
{
	public bool Deleted { get; init; }
	public string? Type { get; init; }
	/// <summary>
	/// Created and Modified stay strings here, unlike the DateTimeOffset? dates of the event data,
	/// so they are never parsed on reading.
	/// </summary>
	public string? Created { get; init; }
	public string? Modified { get; init; }
}

public record TaskEntryListJson : JsonRecord<long>;

public record TaskEntryItemJson : JsonRecord, IHasId<long>
{
	public TaskEntryItemJsonData? Task { get; init; }

	/// <summary>
	/// As with calendar items, a missing Task gives the id 0.
	/// </summary>
	public long Id => Task?.Id ?? default;
}

public record TaskEntryItemJsonData : JsonRecord<long>
{
	public string? Priority { get; init; }
	public bool Complete { get; init; }
	public string? Description { get; init; }
	public DateTimeOffset? Complete_Date { get; init; }
	public DateTimeOffset? Date_Due { get; init; }
	/// <summary>
	/// A plain long, so an absent creation value cannot be told from 0.
	/// </summary>
	public long Created { get; init; }
	public string? Created_By { get; init; }
	public long? User_Id { get; init; }
	public long? Contact_Id { get; init; }
	public long? Case_File_Id { get; init; }
}

/// <summary>
/// An e-mail message as listed under its account.
/// </summary>
public record CommunicationListJson : JsonRecord<long>;

/// <summary>
/// An e-mail message with its recipients by address.
/// </summary>
public record CommunicationItemJson : JsonRecord
{
	/// <summary>
	/// A string id, while the list record's id comes from JsonRecord&lt;long&gt;; this record also
	/// does not implement IHasId.
	/// </summary>
	public string? Id { get; init; }
	public CommunicationItemJsonMessage? Message { get; init; }
	public ImmutableDictionary<string, CommunicationItemJsonRecipient>? Recipient { get; init; }
}

public record CommunicationItemJsonMessage : JsonRecord
{
	public string? Id { get; init; }
	public string? Subject { get; init; }
	public string? Body { get; init; }
	public string? Thread_Uuid { get; init; }
	public DateTimeOffset? Date_Sent { get; init; }
	public long? User_Id { get; init; }
	public long? Case_File_Id { get; init; }
	public string? Sender_Header { get; init; }
	public string? Recipient_Header_To { get; init; }
	public string? Recipient_Header_Cc { get; init; }
	public string? Recipient_Header_Bcc { get; init; }

	/// <summary>
	/// The attachments by their document id.
	/// </summary>
	public ImmutableDictionary<string, JsonElement>? Attachments { get; init; }
}

public record CommunicationItemJsonRecipient : JsonRecord
{
	public string? Display { get; init; }
	public string? Disposition { get; init; }
}
