/*
 * Reminder records hold date and time attributes, a sent flag, and links to a case task, its
 * creator and recipients.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public record ReminderJsonAttributes : JsonRecord
{
	public DateOnly? Date { get; init; }
	public TimeOnly? Time { get; init; }
	/// <summary>
	/// Was_Sent is not nullable, so a missing value reads as false.
	/// </summary>
	public bool Was_Sent { get; init; }
}

public record ReminderJsonRelationships : JsonRecord
{
	public ItemIdReferenceJson<string>? Case_Task { get; init; }
	public ItemIdReferenceJson<string>? CreatedBy { get; init; }
	public ListIdReferenceJson<string>? DirectedTo { get; init; }
}

public class ReminderEndpoint : QueryEndpoint<ReminderJson, string>;

public record ReminderJson : JsonBase<string, ReminderJsonAttributes, ReminderJsonRelationships>
;
