/*
 * Gathers the settings of one import as init-only properties of a record, so a built set stays
 * fixed and a variant comes from a with expression. The engine reached through InvokeAsync
 * receives the whole instance. Its phases run the sign-in agents, then agents for users, lists,
 * contacts, matters, tasks, events, documents, invoices and activities, the same kinds these
 * switches name.
 */
using System.Collections.Generic;
using System.Threading;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.Lawmatics;

/// <summary>
/// Options of one import: the ways to sign in on a shard, whether records are inserted or
/// updated, and one switch per kind of record the agents write.
/// </summary>
public record MigrationEngineOptions : InjectorEngineOptionsBase
{
	/// <summary>
	/// These are the ways to sign in. The engine's first locked phase runs its API client, access
	/// token and browser sign-in agents, and client info is read in a second locked phase.
	/// </summary>
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }
	public Authorization_Browser Authorization_Browser { get; init; }
	public Authorization_AccessTokens Authorization_AccessTokens { get; init; }
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

	public Data_Insert Data_Insert { get; init; }
	public Data_Update Data_Update { get; init; }

	/// <summary>
	/// Users come first among the writing phases, with active and archived users written by two
	/// agents in one phase, so every later phase can find them among the results.
	/// </summary>
	public Include_User Include_User { get; init; }
	public Include_PracticeArea Include_PracticeArea { get; init; }
	public Include_Tag Include_Tag { get; init; }
	public Include_TagRelatedContact Include_TagRelatedContact { get; init; }
	public Include_TagRelatedMatter Include_TagRelatedMatter { get; init; }

	/// <summary>
	/// Contacts are written in the third writing phase. Their addresses, notes, links, categories
	/// and custom field values are written in the fourth, once each contact exists.
	/// </summary>
	public Include_ContactCategory Include_ContactCategory { get; init; }
	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }
	public Include_Contact Include_Contact { get; init; }
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
	public Include_ContactNote Include_ContactNote { get; init; }
	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }
	/// <summary>
	/// For the contact, matter and practice area definitions and presets, the engine has one
	/// definition agent, in the second writing phase, and one preset agent, in the third, so
	/// presets follow definitions.
	/// </summary>
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }
	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	/// <summary>
	/// Stages are written in two phases: top-level stages with the definitions, and child stages
	/// one phase later alongside contacts.
	/// </summary>
	public Include_MatterStage Include_MatterStage { get; init; }
	public Include_Matter Include_Matter { get; init; }
	public Include_MatterNote Include_MatterNote { get; init; }
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }
	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }
	public Include_PracticeAreaCustomFieldDefinition Include_PracticeAreaCustomFieldDefinition { get; init; }
	public Include_PracticeAreaCustomFieldPreset Include_PracticeAreaCustomFieldPreset { get; init; }

	/// <summary>
	/// Tasks and events are written with matters, and their assignees, participants and related
	/// records are written one phase later.
	/// </summary>
	public Include_TaskEntry Include_TaskEntry { get; init; }
	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }
	public Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { get; init; }
	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }

	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; }
	public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; }
	public Include_CalendarEntry Include_CalendarEntry { get; init; }
	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; }
	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }
	public Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { get; init; }
	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }

	public Include_DocumentFolder Include_DocumentFolder { get; init; }
	public Include_DocumentFile Include_DocumentFile { get; init; }

	/// <summary>
	/// The engine's last phase writes the time, expense and fee activities, one phase after
	/// InvoiceAsExpenseActivityAgent.
	/// </summary>
	public Include_ArInvoice Include_ArInvoice { get; init; }
	public Include_TimeActivity Include_TimeActivity { get; init; }
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }
	public Include_FeeActivity Include_FeeActivity { get; init; }

	/// <summary>
	/// Each call starts a fresh engine over this options instance; its results stream lazily as
	/// they are enumerated.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
		=> new MigrationEngine().InvokeAsync(this, Logger, Token);
}
