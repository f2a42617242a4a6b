/*
 * Carries the settings of one Tallerel extraction: how the API clients sign in (clients signed in
 * beforehand, or a browser session with its profile folder and shard), which matters to take, and
 * which record kinds to emit. Every property is nullable and init-only, so an options value is
 * built once and varied with 'with' copies. InvokeAsync hands this whole record to a new
 * MigrationEngine and returns that engine's stream of results. MatterAgent and PracticeAreaAgent
 * hold required properties of these Include_ types and check them before yielding records.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel;

/// <inheritdoc cref="ExtractorEngineOptionsBase"/>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	/// <summary>Clients signed in beforehand</summary>
	public Authorization_ApiClients<ApiClient>? Authorization_ApiClients { get; init; }

	/// <summary>Sign-in through a browser whose session the clients take over</summary>
	public Authorization_BotClicker? Authorization_BotClicker { get; init; }

	/// <summary>The browser profile folder of the sign-in</summary>
	public Authorization_UrlInvoker_CachePath? Authorization_UrlInvoker_CachePath { get; init; }

	/// <summary>The shard that the browser signs in to; the service's default one when unset</summary>
	public Authorization_Shard<Shard>? Authorization_Shard { get; init; }

	/// <summary>The matters (projects) to extract, by id; all when unset</summary>
	public Filter_Ids_FromCsv<MatterPacket>? Filter_Matter_Ids { get; init; }

	/// <summary>
	/// Each Include_ switch left null turns that record kind off.
	/// </summary>
	public Include_User? Include_User { get; init; }
	/// <summary>
	/// Contact switches come first, and the list is grouped by domain rather than sorted; the order
	/// has no effect here, since the engine receives the whole record at once.
	/// </summary>
	public Include_Contact? Include_Contact { get; init; }
	public Include_ContactCategory? Include_ContactCategory { get; init; }
	public Include_ContactCategoryParticipatingContact? Include_ContactCategoryParticipatingContact { get; init; }
	public Include_ContactCustomFieldCategory? Include_ContactCustomFieldCategory { get; init; }
	public Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition? Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition { get; init; }
	/// <summary>
	/// StaticDataAgent is typed on this switch; it emits five fixed contact field definitions: two
	/// dates, a check box and two text lines.
	/// </summary>
	public Include_ContactCustomFieldDefinition? Include_ContactCustomFieldDefinition { get; init; }
	public Include_ContactCustomFieldPreset? Include_ContactCustomFieldPreset { get; init; }
	public Include_ContactCustomFieldValue? Include_ContactCustomFieldValue { get; init; }
	public Include_ContactEmailAddress? Include_ContactEmailAddress { get; init; }
	public Include_ContactNote? Include_ContactNote { get; init; }
	public Include_ContactPhoneNumber? Include_ContactPhoneNumber { get; init; }
	public Include_ContactPostalAddress? Include_ContactPostalAddress { get; init; }
	public Include_Tag? Include_Tag { get; init; }
	public Include_TagRelatedContact? Include_TagRelatedContact { get; init; }
	/// <summary>
	/// PracticeAreaAgent reads a switch of this type for each cached custom project type. It yields
	/// nothing for an item when the switch is off and one practice area otherwise, whatever the
	/// item's visibility.
	/// </summary>
	public Include_PracticeArea? Include_PracticeArea { get; init; }
	public Include_MatterStage? Include_MatterStage { get; init; }
	public Include_MatterCategory? Include_MatterCategory { get; init; }
	/// <summary>
	/// MatterAgent gates category links on this switch. Each link's id is Frame.AggregateId of the
	/// project type id and the project id, and the link points the category at the project type,
	/// which also fills the matter's practice area.
	/// </summary>
	public Include_MatterCategoryParticipatingMatter? Include_MatterCategoryParticipatingMatter { get; init; }
	/// <summary>
	/// MatterAgent yields one matter per project under this switch, with the client, phase and
	/// project type ids copied as text; a project with no client gets an empty client id.
	/// </summary>
	public Include_Matter? Include_Matter { get; init; }
	public Include_MatterNote? Include_MatterNote { get; init; }
	public Include_MatterParticipatingContact? Include_MatterParticipatingContact { get; init; }
	public Include_MatterParticipatingUser? Include_MatterParticipatingUser { get; init; }
	public Include_MatterCustomFieldCategory? Include_MatterCustomFieldCategory { get; init; }
	public Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition? Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition { get; init; }
	public Include_MatterCustomFieldDefinition? Include_MatterCustomFieldDefinition { get; init; }
	public Include_MatterCustomFieldPreset? Include_MatterCustomFieldPreset { get; init; }
	public Include_MatterCustomFieldValue? Include_MatterCustomFieldValue { get; init; }
	public Include_CustomObjectDefinition? Include_CustomObjectDefinition { get; init; }
	public Include_CustomObjectCustomFieldDefinition? Include_CustomObjectCustomFieldDefinition { get; init; }
	public Include_CustomObjectCustomFieldPreset? Include_CustomObjectCustomFieldPreset { get; init; }
	public Include_CustomObjectCustomFieldValue? Include_CustomObjectCustomFieldValue { get; init; }
	public Include_CustomObjectInstance? Include_CustomObjectInstance { get; init; }
	public Include_CustomObjectInstanceRelatedMatter? Include_CustomObjectInstanceRelatedMatter { get; init; }
	/// <summary>
	/// Calendar entries have a date-range setting beside the on-off switch; it is a separate
	/// property and can be set or left null on its own.
	/// </summary>
	public Include_CalendarEntry? Include_CalendarEntry { get; init; }
	public Include_CalendarEntry_DateRange? Include_CalendarEntry_DateRange { get; init; }
	public Include_CalendarEntryParticipatingContact? Include_CalendarEntryParticipatingContact { get; init; }
	public Include_CalendarEntryParticipatingUser? Include_CalendarEntryParticipatingUser { get; init; }
	public Include_CalendarEntryRelatedContact? Include_CalendarEntryRelatedContact { get; init; }
	public Include_CalendarEntryRelatedMatter? Include_CalendarEntryRelatedMatter { get; init; }
	/// <summary>
	/// Communications have six participant and link switches beside this main one.
	/// </summary>
	public Include_Communication? Include_Communication { get; init; }
	public Include_CommunicationParticipatingContact? Include_CommunicationParticipatingContact { get; init; }
	public Include_CommunicationParticipatingEmailAddress? Include_CommunicationParticipatingEmailAddress { get; init; }
	public Include_CommunicationParticipatingPhoneNumber? Include_CommunicationParticipatingPhoneNumber { get; init; }
	public Include_CommunicationParticipatingUser? Include_CommunicationParticipatingUser { get; init; }
	public Include_CommunicationRelatedDocumentFile? Include_CommunicationRelatedDocumentFile { get; init; }
	public Include_CommunicationRelatedMatter? Include_CommunicationRelatedMatter { get; init; }
	public Include_TaskEntry? Include_TaskEntry { get; init; }
	public Include_TaskEntryAssignedToUser? Include_TaskEntryAssignedToUser { get; init; }
	public Include_TaskEntryCategory? Include_TaskEntryCategory { get; init; }
	public Include_TaskEntryCategoryParticipatingTaskEntry? Include_TaskEntryCategoryParticipatingTaskEntry { get; init; }
	public Include_TaskEntryNote? Include_TaskEntryNote { get; init; }
	public Include_TaskEntryRelatedMatter? Include_TaskEntryRelatedMatter { get; init; }
	/// <summary>
	/// Time, expense and fee activities each have their own switch, so fee records can be taken
	/// without time records.
	/// </summary>
	public Include_TimeActivity? Include_TimeActivity { get; init; }
	public Include_ExpenseActivity? Include_ExpenseActivity { get; init; }
	public Include_FeeActivity? Include_FeeActivity { get; init; }
	/// <summary>
	/// Receivable invoices, their matter links, payments and payment allocations each take a
	/// separate switch.
	/// </summary>
	public Include_ArInvoice? Include_ArInvoice { get; init; }
	public Include_ArInvoiceRelatedMatter? Include_ArInvoiceRelatedMatter { get; init; }
	public Include_ArPayment? Include_ArPayment { get; init; }
	public Include_ArPaymentAllocation? Include_ArPaymentAllocation { get; init; }
	public Include_DocumentCategory? Include_DocumentCategory { get; init; }
	public Include_DocumentFile? Include_DocumentFile { get; init; }
	public Include_DocumentFileVersion? Include_DocumentFileVersion { get; init; }
	/// <summary>
	/// A document-content setting sits among the switches and, like them, is nullable and
	/// init-only; the unmapped-entity switch closes the list.
	/// </summary>
	public Include_DocumentContent_CachePath? Include_DocumentContent_CachePath { get; init; }
	public Include_UnmappedEntity? Include_UnmappedEntity { get; init; }

	/// <summary>
	/// A fresh engine is created per call, so no state carries over between invocations.
	/// </summary>
	public override IAsyncEnumerable<object?> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
