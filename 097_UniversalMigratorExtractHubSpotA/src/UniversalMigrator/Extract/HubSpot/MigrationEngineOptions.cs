using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.HubSpot;

/// <summary>
/// Options for one extraction run against the CRM's web API: how to sign in and which record kinds
/// to extract. A setting left out stays null, and the agents that read it stay off.
/// </summary>
public record MigrationEngineOptions
	: ExtractorEngineOptionsBase
{
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

	public Authorization_AccessTokens Authorization_AccessTokens { get; init; }

	public Authorization_Browser Authorization_Browser { get; init; }

	/// <summary>
	/// The shard the access tokens and the browser sign-in go to.
	/// </summary>
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }

	public Include_User Include_User { get; init; }

	public Include_Contact Include_Contact { get; init; }

	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }

	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }

	public Include_ContactWebAddress Include_ContactWebAddress { get; init; }

	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }

	public Include_ContactSocialAddress Include_ContactSocialAddress { get; init; }

	public Include_ContactCategory Include_ContactCategory { get; init; }

	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }

	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }

	public Include_ContactNote Include_ContactNote { get; init; }

	public Include_PracticeArea Include_PracticeArea { get; init; }

	public Include_MatterStage Include_MatterStage { get; init; }

	public Include_Matter Include_Matter { get; init; }

	public Include_MatterNote Include_MatterNote { get; init; }

	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }

	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }

	public Include_Communication Include_Communication { get; init; }

	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; }

	public Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { get; init; }

	public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; }

	public Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { get; init; }

	public Include_CalendarEntry Include_CalendarEntry { get; init; }

	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; }

	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }

	public Include_TaskEntry Include_TaskEntry { get; init; }

	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }

	public Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { get; init; }

	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }

	/// <summary>
	/// Hands these options to a fresh MigrationEngine; results stream as the caller enumerates them.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(global::Framework.ILogger Logger, CancellationToken Token)
	{
		return new MigrationEngine().InvokeAsync(this, Logger, Token);
	}
}
