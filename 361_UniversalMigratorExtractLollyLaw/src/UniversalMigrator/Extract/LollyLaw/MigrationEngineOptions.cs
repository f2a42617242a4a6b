/*
 * Gathers what one extraction run needs: the credentials for the two sign-in agents, the shard the
 * access tokens sign in to, and one switch per record kind. InvokeAsync passes the record to a new
 * MigrationEngine. That engine's locked phases sign in and resolve the default client before the
 * extraction phase reads the service through it. The sign-in agents shown declare required members
 * of the same Authorization_ types as the properties here.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LollyLaw;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.LollyLaw;

/// <summary>
/// Options for one extraction run against the web API: how to sign in and which
/// record kinds to extract. A setting left out stays null, and the agents that read it stay off.
/// </summary>
public record MigrationEngineOptions
	: ExtractorEngineOptionsBase
{
	/// <summary>
	/// Clients that are already signed in. ApiClientAuthenticationAgent hands each one through
	/// unchanged, so these clients need no token exchange.
	/// </summary>
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

	/// <summary>
	/// The access tokens to sign in with, on <see cref="Authorization_Shard"/>.
	/// </summary>
	public Authorization_AccessTokens Authorization_AccessTokens { get; init; }

	/// <summary>
	/// The service's API and web hosts the access tokens sign in to.
	/// </summary>
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }

	/// <summary>
	/// Users, read in the extraction phase after both sign-in phases, like every record-kind switch
	/// below.
	/// </summary>
	public Include_User Include_User { get; init; }

	/// <summary>
	/// User categories; the localizer gives GroupAgent the display name User Categories.
	/// </summary>
	public Include_UserCategory Include_UserCategory { get; init; }

	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }

	/// <summary>
	/// Rate classes, which StaticDataAgent reads together with contact custom field definitions,
	/// going by that agent's display name.
	/// </summary>
	public Include_RateClass Include_RateClass { get; init; }

	public Include_RateClassParticipatingUser Include_RateClassParticipatingUser { get; init; }

	public Include_PracticeArea Include_PracticeArea { get; init; }

	/// <summary>
	/// Time and fee templates share ActivityCategoryAgent, per the localizer's name for it; expense
	/// templates have ExpenseCategoryAgent of their own.
	/// </summary>
	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; }

	public Include_FeeActivityTemplate Include_FeeActivityTemplate { get; init; }

	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; }

	public Include_Contact Include_Contact { get; init; }

	public Include_ContactNote Include_ContactNote { get; init; }

	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }

	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }

	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }

	public Include_ContactWebAddress Include_ContactWebAddress { get; init; }

	public Include_ContactSocialAddress Include_ContactSocialAddress { get; init; }

	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }

	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }

	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	/// <summary>
	/// Communications, the display name the localizer gives ContactCommunicationAgent.
	/// </summary>
	public Include_Communication Include_Communication { get; init; }

	public Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { get; init; }

	public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; }

	public Include_CommunicationParticipatingPhoneNumber Include_CommunicationParticipatingPhoneNumber { get; init; }

	public Include_Matter Include_Matter { get; init; }

	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }

	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }

	public Include_TaskEntry Include_TaskEntry { get; init; }

	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }

	public Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { get; init; }

	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }

	/// <summary>
	/// Time, fee and expense activities and calendar entries go with ActivityAgent, which the
	/// localizer shows as Activities and Calendar Entries.
	/// </summary>
	public Include_TimeActivity Include_TimeActivity { get; init; }

	public Include_FeeActivity Include_FeeActivity { get; init; }

	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }

	public Include_CalendarEntry Include_CalendarEntry { get; init; }

	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }

	public Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { get; init; }

	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; }

	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }

	/// <summary>
	/// Invoices and their links, which go with InvoiceAgent, the last agent in the extraction
	/// phase.
	/// </summary>
	public Include_ArInvoice Include_ArInvoice { get; init; }

	public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { get; init; }

	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }

	public Include_DocumentFile Include_DocumentFile { get; init; }

	public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }

	public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

	/// <summary>
	/// Hands these options to a fresh MigrationEngine; results stream as the caller enumerates them.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(global::Framework.ILogger Logger, CancellationToken Token)
	{
		// A fresh engine per call keeps no state between runs. Nothing runs until the caller
		// enumerates the results, and the token stops the run.
		return new MigrationEngine().InvokeAsync(this, Logger, Token);
	}
}
