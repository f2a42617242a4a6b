/*
 * Gathers into one record everything a Clio undo run needs, and hands the whole record to the
 * engine. It derives from InjectorEngineOptionsBase and overrides InvokeAsync, which returns the
 * engine's output as an async stream of objects. Because every property is init-only, a changed
 * set of options is made with a 'with' expression instead of by changing an instance that other
 * code holds.
 */
using System.Collections.Generic;
using System.Threading;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http.Uris;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Undo.Clio;

/// <summary>
/// Options of undoing a Clio injection: the sign-ins the first phase accepts, which records may be
/// deleted, and one switch per kind of record the agents delete. Each property is set once through
/// init and read by the engine that InvokeAsync starts.
/// </summary>
public record MigrationEngineOptions : InjectorEngineOptionsBase
{
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }

	public Authorization_Browser Authorization_Browser { get; init; }

	public Authorization_BotClicker Authorization_BotClicker { get; init; }

	public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }

	public Authorization_AccessTokens Authorization_AccessTokens { get; init; }

	public Authorization_SessionTokens Authorization_SessionTokens { get; init; }

	/// <summary>
	/// Typed over CachedApiClient from the Clio caching namespace, so any clients supplied here
	/// must be of the cached kind.
	/// </summary>
	public Authorization_ApiClients<CachedApiClient> Authorization_ApiClients { get; init; }

	/// <summary>
	/// Kept apart from the Include switches below: those pick the kinds of record, while this one
	/// holds the deletion rule that applies across them.
	/// </summary>
	public Data_Delete Data_Delete { get; init; }

	/// <summary>
	/// The Include switches list the setup kinds first (practice areas, categories, custom field
	/// definitions, activity templates). Contacts, matters, calendar, tasks, documents, invoices,
	/// activities and ledger kinds follow, each with its child kinds right after it.
	/// </summary>
	public Include_PracticeArea Include_PracticeArea { get; init; }

	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; }

	public Include_DocumentCategory Include_DocumentCategory { get; init; }

	public Include_CustomFieldCategory Include_CustomFieldCategory { get; init; }

	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }

	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }

	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; }

	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; }

	public Include_FeeActivityTemplate Include_FeeActivityTemplate { get; init; }

	/// <summary>
	/// Each contact child kind has its own switch, such as notes, addresses, phone numbers or
	/// custom field values. So one child kind can be left out while contacts themselves stay
	/// included.
	/// </summary>
	public Include_Contact Include_Contact { get; init; }

	public Include_ContactNote Include_ContactNote { get; init; }

	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }

	public Include_ContactWebAddress Include_ContactWebAddress { get; init; }

	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }

	public Include_ContactSocialAddress Include_ContactSocialAddress { get; init; }

	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }

	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	public Include_Matter Include_Matter { get; init; }

	public Include_MatterNote Include_MatterNote { get; init; }

	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }

	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }

	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }

	public Include_CalendarEntry Include_CalendarEntry { get; init; }

	public Include_Communication Include_Communication { get; init; }

	public Include_TaskEntry Include_TaskEntry { get; init; }

	public Include_DocumentFolder Include_DocumentFolder { get; init; }

	public Include_DocumentFile Include_DocumentFile { get; init; }

	public Include_DocumentFileNote Include_DocumentFileNote { get; init; }

	public Include_ArInvoice Include_ArInvoice { get; init; }

	public Include_TimeActivity Include_TimeActivity { get; init; }

	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }

	public Include_FeeActivity Include_FeeActivity { get; init; }

	public Include_GlBankAccount Include_GlBankAccount { get; init; }

	public Include_GlActivity Include_GlActivity { get; init; }

	/// <summary>
	/// Parameterless, so object initializers can set the init-only properties; any property left
	/// out keeps its type's default value.
	/// </summary>
	public MigrationEngineOptions() { }

	/// <summary>
	/// Each call builds a fresh MigrationEngine and hands it this record, so no engine state carries
	/// over between runs.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token)
		=> new MigrationEngine().InvokeAsync(this, Logger, Token);
}
