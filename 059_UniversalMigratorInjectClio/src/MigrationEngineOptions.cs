/*
 * Carries the settings of a Clio injection into MigrationEngine: InvokeAsync hands this record
 * over whole, and the engine reads its sections from it. Every property's type has the property's
 * own name, so each section is a type of its own. No property has an initializer, so a section the
 * caller leaves unset keeps the default of its type.
 */
using System.Collections.Generic;
using System.Threading;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http.Uris;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.Clio;

/// <summary>
/// Options of a Clio injection: the sign-ins the first phase accepts, whether records are inserted
/// and/or updated, whether the agents that work the web application run, and one switch per kind
/// of record the agents write. Each property is set once through init and read by the engine that
/// InvokeAsync starts.
/// </summary>
public record MigrationEngineOptions : InjectorEngineOptionsBase
{
	/// <summary>
	/// The sign-in sections; this one and Authorization_ApiClients are generic, closed here over
	/// Shard and over CachedApiClient from CYNOVIA.Clio.Caching.
	/// </summary>
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }

	public Authorization_Browser Authorization_Browser { get; init; }

	public Authorization_BotClicker Authorization_BotClicker { get; init; }

	public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }

	public Authorization_AccessTokens Authorization_AccessTokens { get; init; }

	public Authorization_SessionTokens Authorization_SessionTokens { get; init; }

	public Authorization_ApiClients<CachedApiClient> Authorization_ApiClients { get; init; }

	/// <summary>
	/// Insert and update are separate sections, so each can be switched apart from the other.
	/// </summary>
	public Data_Insert Data_Insert { get; init; }

	public Data_Update Data_Update { get; init; }

	public Activate_Unofficial_Agents Activate_Unofficial_Agents { get; init; }

	/// <summary>
	/// Catalog sections come first in this list: users, tags, practice areas and the categories of
	/// calendar entries, documents and tasks.
	/// </summary>
	public Include_User Include_User { get; init; }

	public Include_Tag Include_Tag { get; init; }

	public Include_PracticeArea Include_PracticeArea { get; init; }

	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; }

	public Include_DocumentCategory Include_DocumentCategory { get; init; }

	public Include_TaskEntryCategory Include_TaskEntryCategory { get; init; }

	/// <summary>
	/// Contact custom fields take four sections: categories, the link of a definition to a
	/// category, the definitions and their presets; matter custom fields repeat the same four
	/// below.
	/// </summary>
	public Include_ContactCustomFieldCategory Include_ContactCustomFieldCategory { get; init; }

	public Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition { get; init; }

	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }

	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }

	public Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory { get; init; }

	public Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition { get; init; }

	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }

	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }

	/// <summary>
	/// Errors.CustomFieldDefinition_DocumentFile_CustomFieldsNotSupported is the text that
	/// documents take no custom fields and that only the author can be written to one.
	/// </summary>
	public Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { get; init; }

	/// <summary>
	/// Activity templates for time, expense and fee entries, then the tags of activities.
	/// </summary>
	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; }

	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; }

	public Include_FeeActivityTemplate Include_FeeActivityTemplate { get; init; }

	public Include_ActivityTag Include_ActivityTag { get; init; }

	/// <summary>
	/// The contact and its parts: notes, e-mail, web, postal and social addresses, phone numbers,
	/// related contacts, custom field values and tag links.
	/// </summary>
	public Include_Contact Include_Contact { get; init; }

	public Include_ContactNote Include_ContactNote { get; init; }

	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }

	public Include_ContactWebAddress Include_ContactWebAddress { get; init; }

	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }

	public Include_ContactSocialAddress Include_ContactSocialAddress { get; init; }

	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }

	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }

	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	public Include_TagRelatedContact Include_TagRelatedContact { get; init; }

	/// <summary>
	/// The matter and its parts: notes, participating users and contacts, custom field values and
	/// tag links.
	/// </summary>
	public Include_Matter Include_Matter { get; init; }

	public Include_MatterNote Include_MatterNote { get; init; }

	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }

	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }

	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }

	public Include_TagRelatedMatter Include_TagRelatedMatter { get; init; }

	/// <summary>
	/// Calendar entries with their category, matter and participant links;
	/// ClioLookupDefaults.NoCalendarPermissions is the error for an entry whose creator has no
	/// calendar the migration may write to.
	/// </summary>
	public Include_CalendarEntry Include_CalendarEntry { get; init; }

	public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; }

	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }

	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; }

	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }

	/// <summary>
	/// Communications with their participants and the matter and document file they relate to.
	/// </summary>
	public Include_Communication Include_Communication { get; init; }

	public Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { get; init; }

	public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; }

	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; }

	public Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { get; init; }

	/// <summary>
	/// Task entries with category, matter and assignee links; text snippets are assigned to users.
	/// </summary>
	public Include_TaskEntry Include_TaskEntry { get; init; }

	public Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { get; init; }

	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }

	public Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { get; init; }

	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }

	public Include_TextSnippetAssignedToUser Include_TextSnippetAssignedToUser { get; init; }

	/// <summary>
	/// Folders and files with their notes and file custom field values;
	/// ClioLookupDefaults.InvalidParentType is the error that only contacts and matters can hold
	/// them.
	/// </summary>
	public Include_DocumentFolder Include_DocumentFolder { get; init; }

	public Include_DocumentFolderNote Include_DocumentFolderNote { get; init; }

	public Include_DocumentFile Include_DocumentFile { get; init; }

	public Include_DocumentFileNote Include_DocumentFileNote { get; init; }

	public Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { get; init; }

	/// <summary>
	/// ArInvoice sections: the invoices, their form as expense activities and their matter links.
	/// </summary>
	public Include_ArInvoice Include_ArInvoice { get; init; }

	public Include_ArInvoiceAsExpenseActivity Include_ArInvoiceAsExpenseActivity { get; init; }

	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }

	public Include_TimeActivity Include_TimeActivity { get; init; }

	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }

	public Include_FeeActivity Include_FeeActivity { get; init; }

	/// <summary>
	/// Gl sections for bank accounts and activities.
	/// </summary>
	public Include_GlBankAccount Include_GlBankAccount { get; init; }

	public Include_GlActivity Include_GlActivity { get; init; }

	public Include_Damage Include_Damage { get; init; }

	/// <summary>
	/// Leaves every section at its type's default; callers set sections through init in an object
	/// initializer.
	/// </summary>
	public MigrationEngineOptions() { }

	/// <summary>
	/// Each call builds a fresh MigrationEngine and hands it this record, so no engine state carries
	/// over between runs.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token)
		=> new MigrationEngine().InvokeAsync(this, Logger, Token);
}
