using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial;

/// <summary>
/// Options for one extraction run through the practice-management site's own pages: how to sign in
/// and which record kinds to extract. A setting left out stays null, and the agents that read it stay
/// off.
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	/// <summary>Credentials for authenticating via ready client applications</summary>
	public Authorization_ApiClients<ApiClient>? Authorization_ApiClients { get; init; }

	/// <summary>The user names and passwords to sign in to the site with</summary>
	public Authorization_Users? Authorization_Users { get; init; }

	public Include_User? Include_User { get; init; }
	public Include_Contact? Include_Contact { get; init; }
	public Include_ContactEmailAddress? Include_ContactEmailAddress { get; init; }
	public Include_ContactPhoneNumber? Include_ContactPhoneNumber { get; init; }
	public Include_ContactPostalAddress? Include_ContactPostalAddress { get; init; }
	public Include_ContactRelatedContact? Include_ContactRelatedContact { get; init; }
	public Include_ContactNote? Include_ContactNote { get; init; }
	public Include_ContactCustomFieldDefinition? Include_ContactCustomFieldDefinition { get; init; }
	public Include_ContactCustomFieldPreset? Include_ContactCustomFieldPreset { get; init; }
	public Include_ContactCustomFieldValue? Include_ContactCustomFieldValue { get; init; }
	public Include_Matter? Include_Matter { get; init; }
	public Include_MatterNote? Include_MatterNote { get; init; }
	public Include_MatterParticipatingContact? Include_MatterParticipatingContact { get; init; }
	public Include_MatterParticipatingUser? Include_MatterParticipatingUser { get; init; }
	public Include_MatterTrustAccountBalance? Include_MatterTrustAccountBalance { get; init; }
	public Include_MatterCustomFieldDefinition? Include_MatterCustomFieldDefinition { get; init; }
	public Include_MatterCustomFieldPreset? Include_MatterCustomFieldPreset { get; init; }
	public Include_MatterCustomFieldValue? Include_MatterCustomFieldValue { get; init; }
	public Include_CalendarEntry? Include_CalendarEntry { get; init; }
	public Include_CalendarEntryRelatedMatter? Include_CalendarEntryRelatedMatter { get; init; }
	public Include_CalendarEntryParticipatingUser? Include_CalendarEntryParticipatingUser { get; init; }
	public Include_CalendarEntryParticipatingContact? Include_CalendarEntryParticipatingContact { get; init; }
	public Include_TaskEntry? Include_TaskEntry { get; init; }
	public Include_TaskEntryRelatedMatter? Include_TaskEntryRelatedMatter { get; init; }
	public Include_TaskEntryAssignedToUser? Include_TaskEntryAssignedToUser { get; init; }
	public Include_TaskEntryAssignedToContact? Include_TaskEntryAssignedToContact { get; init; }
	public Include_Communication? Include_Communication { get; init; }
	public Include_CommunicationRelatedMatter? Include_CommunicationRelatedMatter { get; init; }
	public Include_CommunicationParticipatingUser? Include_CommunicationParticipatingUser { get; init; }
	public Include_CommunicationParticipatingContact? Include_CommunicationParticipatingContact { get; init; }
	public Include_TimeActivity? Include_TimeActivity { get; init; }
	public Include_ExpenseActivity? Include_ExpenseActivity { get; init; }
	public Include_FeeActivity? Include_FeeActivity { get; init; }
	public Include_ArInvoice? Include_ArInvoice { get; init; }
	public Include_ArInvoiceRelatedMatter? Include_ArInvoiceRelatedMatter { get; init; }
	public Include_DocumentFile? Include_DocumentFile { get; init; }
	public Include_DocumentFileVersion_Latest? Include_DocumentFileVersion_Latest { get; init; }
	public Include_DocumentContent_CachePath? Include_DocumentContent_CachePath { get; init; }

	/// <summary>
	/// A fresh engine is created per call, so no state carries over between invocations; results
	/// stream lazily and stop when the token is cancelled.
	/// </summary>
	public override IAsyncEnumerable<object?> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
