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
	// The members below are the lead's case-file fields that the lead detail agent reads (its matter
	// blocks: office, attorneys, participants, the lead's own document, tasks, notes, messages and the
	// determination dates). Their JSON names are their own names, as for the members above.

	/// <summary>
	/// The name of the office in the lead's custom fields.
	/// </summary>
	public string? Custom_Office_Name { get; init; }

	/// <summary>
	/// The full name of the primary attorney in the lead's custom fields.
	/// </summary>
	public string? Custom_Primary_Attorney { get; init; }

	/// <summary>
	/// The full name of the secondary attorney in the lead's custom fields.
	/// </summary>
	public string? Custom_Secondary_Attorney { get; init; }

	/// <summary>
	/// The full name of the case manager in the lead's custom fields.
	/// </summary>
	public string? Custom_Case_Manager { get; init; }

	/// <summary>
	/// The full name of the attorney acting on the lead.
	/// </summary>
	public string? Acting_Attorney { get; init; }

	/// <summary>
	/// The users taking part in the lead's matter, by e-mail and role.
	/// </summary>
	public ImmutableArray<LeadDetailJsonMatterParticipant> MatterParticipants { get; init; } = [];

	/// <summary>
	/// The contacts related to the lead, in their source order, with their role.
	/// </summary>
	public ImmutableArray<LeadDetailJsonRelatedContactRole> RelatedContact { get; init; } = [];

	/// <summary>
	/// When the lead was added.
	/// </summary>
	public DateTimeOffset? Added { get; init; }

	/// <summary>
	/// When the lead was last checked.
	/// </summary>
	public DateTimeOffset? Last_Checked { get; init; }

	/// <summary>
	/// When the lead last changed stage.
	/// </summary>
	public DateTimeOffset? Last_Stage_Change { get; init; }

	/// <summary>
	/// When a note was last added to the lead.
	/// </summary>
	public DateTimeOffset? Last_Note_Added { get; init; }

	/// <summary>
	/// When the matter status was last set.
	/// </summary>
	public DateTimeOffset? Matter_Status_Date { get; init; }

	/// <summary>
	/// The status of the lead's matter ("Active" while it is open).
	/// </summary>
	public string? Matter_Status { get; init; }

	/// <summary>
	/// The description of the lead's matter.
	/// </summary>
	public string? Matter_Description { get; init; }

	/// <summary>
	/// The name of the lead's document.
	/// </summary>
	public string? Name { get; init; }

	/// <summary>
	/// The folder that the lead's document was filed in at the source.
	/// </summary>
	public string? Directory { get; init; }

	/// <summary>
	/// The size in bytes of the lead's document.
	/// </summary>
	public long? File_Size { get; init; }

	/// <summary>
	/// The MIME type of the lead's document.
	/// </summary>
	public string? File_Type { get; init; }

	/// <summary>
	/// The public link of the lead's document.
	/// </summary>
	public string? Public_Link { get; init; }

	/// <summary>
	/// The tasks related to the lead.
	/// </summary>
	public ImmutableArray<LeadDetailJsonRelatedTask> RelatedTask { get; init; } = [];

	/// <summary>
	/// The notes related to the lead, typed (general notes, correspondence, e-mails …).
	/// </summary>
	public ImmutableArray<LeadDetailJsonRelatedNote> RelatedNote { get; init; } = [];

	/// <summary>
	/// The messages related to the lead.
	/// </summary>
	public ImmutableArray<LeadDetailJsonRelatedMessage> RelatedMessage { get; init; } = [];

	/// <summary>
	/// When the lead became eligible for Medicare; the first date when unset.
	/// </summary>
	public DateTime Medicare_Eligible_Date { get; init; }

	/// <summary>
	/// When the lead became eligible for Medicaid; the first date when unset.
	/// </summary>
	public DateTime Medicaid_Eligible_Date { get; init; }

	/// <summary>
	/// When the lead was determined to be of high liability; the first date when unset.
	/// </summary>
	public DateTime High_Liability_Determination_Date { get; init; }

	/// <summary>
	/// When the near-death determination was made; the first date when unset.
	/// </summary>
	public DateTime Near_Death_Determination_Date { get; init; }

	/// <summary>
	/// When the net recovery was determined; the first date when unset.
	/// </summary>
	public DateTime Net_Recovery_Determination_Date { get; init; }
}
