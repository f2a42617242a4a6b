/*
 * Holds one extraction run's choices as init-only properties of a record, so a run's settings are
 * fixed once the record is built, and a changed copy is made with a with-expression. InvokeAsync
 * hands the whole record to a fresh MigrationEngine on every call and returns that engine's stream
 * as it is, so the engine reads these switches itself. The properties are grouped by area:
 * sign-in, custom objects, users, contacts, matters, billing, documents, calendar, tasks and
 * communications, then client detection.
 */
using CYNOVIA.FenviRex;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.FenviRex;

/// <summary>
/// Settings for one FenviRex extraction run: the Authorization_ properties choose how the run signs
/// in, the Include_ properties which record kinds are extracted, and the Detect_ properties how a
/// matter's client is found among its linked contacts.
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	/// <summary>
	/// No property here has an initializer, so each holds its type's default until an object
	/// initializer or a with-expression sets it. Only this property and Authorization_ApiClients
	/// take a type argument: Shard here, ApiClient there.
	/// </summary>
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }
	public Authorization_Browser Authorization_Browser { get; init; }
	public Authorization_RefreshTokens Authorization_RefreshTokens { get; init; }
	public Authorization_Users Authorization_Users { get; init; }
	public Authorization_AccountId Authorization_AccountId { get; init; }
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

	/// <summary>
	/// Custom object switches are split finely, one per kind of record, so a run can take the
	/// definitions without their instances, or the instances without their related matters or field
	/// values.
	/// </summary>
	public Include_CustomObjectDefinition Include_CustomObjectDefinition { get; init; }
	public Include_CustomObjectInstance Include_CustomObjectInstance { get; init; }
	public Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter { get; init; }
	public Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { get; init; }
	public Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { get; init; }
	public Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue { get; init; }

	public Include_User Include_User { get; init; }
	public Include_UserCategory Include_UserCategory { get; init; }
	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }

	/// <summary>
	/// Each part of a contact has its own switch, so a contact can be taken without its notes,
	/// addresses or custom field values.
	/// </summary>
	public Include_Contact Include_Contact { get; init; }
	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }
	public Include_ContactNote Include_ContactNote { get; init; }
	public Include_ContactCustomFieldCategory Include_ContactCustomFieldCategory { get; init; }
	public Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition { get; init; }
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }
	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
	public Include_ContactWebAddress Include_ContactWebAddress { get; init; }

	public Include_PracticeArea Include_PracticeArea { get; init; }
	public Include_MatterStage Include_MatterStage { get; init; }
	public Include_Matter Include_Matter { get; init; }
	public Include_MatterNote Include_MatterNote { get; init; }
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }

	public Include_RateClass Include_RateClass { get; init; }
	public Include_ArInvoice Include_ArInvoice { get; init; }
	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }
	public Include_TimeActivity Include_TimeActivity { get; init; }
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }

	/// <summary>
	/// The property is named Include_DocumentContent, but its type is
	/// Include_DocumentContent_CachePath; code that finds this switch by property name and code
	/// that finds it by type must each use its own name.
	/// </summary>
	public Include_DocumentContent_CachePath Include_DocumentContent { get; init; }
	public Include_DocumentFile Include_DocumentFile { get; init; }
	/// <summary>
	/// The document file version switch names its type, Include_DocumentFileVersion_Latest, in full
	/// as the property name, unlike Include_DocumentContent above.
	/// </summary>
	public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; }
	public Include_DocumentFolder Include_DocumentFolder { get; init; }

	public Include_CalendarEntry Include_CalendarEntry { get; init; }
	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }
	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; }
	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }
	public Include_CalendarEntryParticipatingEmailAddress Include_CalendarEntryParticipatingEmailAddress { get; init; }

	public Include_TaskEntry Include_TaskEntry { get; init; }
	public Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { get; init; }
	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }
	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }

	public Include_Communication Include_Communication { get; init; }
	public Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { get; init; }
	public Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { get; init; }
	public Include_CommunicationRelatedContact Include_CommunicationRelatedContact { get; init; }
	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; }
	public Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { get; init; }

	/// <summary>
	/// The two Detect_ switches are separate properties, so both can be set on one run.
	/// </summary>
	public Detect_MatterClient_When_OnlyOneContactIsLinked Detect_MatterClient_When_OnlyOneContactIsLinked { get; init; }
	public Detect_MatterClient_When_ContactHasRole Detect_MatterClient_When_ContactHasRole { get; init; }

	/// <summary>
	/// Each call builds a new engine for these options; results stream as they are produced.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
