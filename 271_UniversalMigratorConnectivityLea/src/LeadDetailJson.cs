using System;
using System.Collections.Immutable;
using System.ComponentModel.DataAnnotations;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeadDocket;

/// <summary>
/// JSON data of the lead to get further details
/// </summary>
public record LeadDetailJson : JsonRecord<long>
{
	/// <summary>
	/// Assigned to's attached to the lead.
	/// </summary>
	public ImmutableArray<LeadDetailJsonAssignedTo>? AssignedTo { get; init; }

	/// <summary>
	/// Related contacts of the lead.
	/// </summary>
	public ImmutableArray<LeadDetailJsonRelatedContact>? RelatedContacts { get; init; }

	/// <summary>
	/// Custom field values collected of the lead.
	/// </summary>
	public ImmutableArray<LeadDetailJsonCustomFieldValue>? CustomFields { get; init; }

	/// <summary>
	/// Saved files attached to the lead.
	/// </summary>
	public ImmutableArray<LeadDetailJsonFile>? Files { get; init; }

	/// <summary>
	/// Notes saved on the lead.
	/// </summary>
	public ImmutableArray<LeadDetailJsonNote>? Notes { get; init; }

	/// <summary>
	/// Text messages sent to the contact.
	/// </summary>
	public ImmutableArray<LeadDetailJsonMessage>? Messages { get; init; }

	/// <summary>
	/// Tasks that the user needs to complete regarding the lead.
	/// </summary>
	public ImmutableArray<LeadDetailJsonTask>? Tasks { get; init; }

	/// <summary>
	/// Settlements on file with the lead contact.
	/// </summary>
	public ImmutableArray<LeadDetailJsonSettlement>? Settlements { get; init; }

	/// <summary>
	/// The summary of the lead.
	/// </summary>
	public string? Summary { get; init; }

	/// <summary>
	/// The date in which the lead was added.
	/// </summary>
	public DateTimeOffset? CreatedDate { get; init; }

	/// <summary>
	/// The date in which the incident was reported.
	/// </summary>
	public DateTimeOffset? IncidentDate { get; init; }

	/// <summary>
	/// Where the lead heard about the law firm.
	/// </summary>
	public string? MarketingSource { get; init; }

	/// <summary>
	/// Means by which the lead first contacted the law firm.
	/// </summary>
	public string? ContactSource { get; init; }

	/// <summary>
	/// The office in which the lead is located.
	/// </summary>
	public string? Office { get; init; }

	/// <summary>
	/// The attorney assigned to the lead.
	/// </summary>
	public JsonRecord<long>? Attorney { get; init; }

	/// <summary>
	/// The intake staff member that took the lead.
	/// </summary>
	public JsonRecord<long>? Intake { get; init; }

	/// <summary>
	/// The paralegal assigned to the lead.
	/// </summary>
	public JsonRecord<long>? Paralegal { get; init; }

	/// <summary>
	/// The person that referred the lead.
	/// </summary>
	public JsonRecord<long>? ReferredBy { get; init; }
}
