/*
 * Carries the settings of one extraction as init-only properties: the sign-in settings first, then
 * include switches grouped by contacts, matters, custom objects, calendar entries, tasks,
 * communications, documents, activities and invoices. The values are fixed once the record is
 * built, so a changed copy is made with a with expression. No property has an initializer, so any
 * left out holds its type's default. InvokeAsync hands this instance to a new MigrationEngine,
 * which runs its phases over it.
 */
using System.Collections.Generic;
using System.Threading;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.MerusCase;

/// <summary>
/// Options of one extraction: the ways to sign in on a shard, and one switch per kind of record
/// the agents read.
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	/// <summary>
	/// The engine's first locked phase runs the API client, session token, user and bot clicker
	/// sign-in agents, which match four of these settings by name.
	/// </summary>
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }
	public Authorization_Scope<string> Authorization_Scope { get; init; }
	public Authorization_Users Authorization_Users { get; init; }
	public Authorization_SessionTokens<SessionApiClientToken> Authorization_SessionTokens { get; init; }
	public Authorization_BotClicker Authorization_BotClicker { get; init; }
	public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

	/// <summary>
	/// Every Include_ property has a type of its own, so one switch can't be assigned to another's
	/// property without a compile error.
	/// </summary>
	public Include_User Include_User { get; init; }

	public Include_Contact Include_Contact { get; init; }
	/// <summary>
	/// Include_Contact_Via_Search is a separate property from Include_Contact, so each is set on
	/// its own and both may be set at once.
	/// </summary>
	public Include_Contact_Via_Search Include_Contact_Via_Search { get; init; }
	public Include_ContactCategory Include_ContactCategory { get; init; }
	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }
	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
	public Include_ContactWebAddress Include_ContactWebAddress { get; init; }
	public Include_ContactSocialAddress Include_ContactSocialAddress { get; init; }
	public Include_ContactNote Include_ContactNote { get; init; }
	/// <summary>
	/// Custom fields come as definition, preset and value switches here, and again for matters and
	/// for custom objects, each group set on its own.
	/// </summary>
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }
	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	public Include_PracticeArea Include_PracticeArea { get; init; }
	public Include_MatterStage Include_MatterStage { get; init; }
	public Include_MatterCategory Include_MatterCategory { get; init; }
	public Include_Matter Include_Matter { get; init; }
	public Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter { get; init; }
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }
	public Include_MatterNote Include_MatterNote { get; init; }
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }
	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }

	/// <summary>
	/// The engine runs a definition agent and an instance agent for each of five custom object
	/// kinds: damage, injury, general incident, settlement and vehicle accident.
	/// </summary>
	public Include_CustomObjectDefinition Include_CustomObjectDefinition { get; init; }
	public Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { get; init; }
	public Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { get; init; }
	public Include_CustomObjectInstance Include_CustomObjectInstance { get; init; }
	public Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter { get; init; }
	public Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue { get; init; }

	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; }
	public Include_CalendarEntry Include_CalendarEntry { get; init; }
	public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; }
	public Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { get; init; }
	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }
	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }
	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; }
	public Include_CalendarEntryParticipatingEmailAddress Include_CalendarEntryParticipatingEmailAddress { get; init; }

	public Include_TaskEntry Include_TaskEntry { get; init; }
	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }
	public Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { get; init; }
	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }

	/// <summary>
	/// These cover the communications themselves and their links to document files, matters and
	/// email addresses.
	/// </summary>
	public Include_Communication Include_Communication { get; init; }
	public Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { get; init; }
	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; }
	public Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { get; init; }

	public Include_DocumentFile Include_DocumentFile { get; init; }
	public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; }
	public Include_DocumentFileNote Include_DocumentFileNote { get; init; }
	/// <summary>
	/// The property drops the _CachePath suffix of its type, so code that refers to it by name must
	/// use Include_DocumentContent.
	/// </summary>
	public Include_DocumentContent_CachePath Include_DocumentContent { get; init; }

	/// <summary>
	/// Time, expense and fee activities each have their own switch.
	/// </summary>
	public Include_TimeActivity Include_TimeActivity { get; init; }
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }
	public Include_FeeActivity Include_FeeActivity { get; init; }

	/// <summary>
	/// The record's Equals compares every one of these properties, so two options records are equal
	/// only when all switches and sign-in settings match.
	/// </summary>
	public Include_ArInvoice Include_ArInvoice { get; init; }
	public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { get; init; }
	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }

	/// <summary>
	/// Each call starts a fresh engine over this options instance; its results stream lazily as
	/// they are enumerated.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
		=> new MigrationEngine().InvokeAsync(this, Logger, Token);
}
