using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dynamics;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Dynamics;

/// <summary>
/// Options for one extraction run against a Dynamics organisation: how to sign in and which record
/// kinds to extract. A setting left out stays null, and the agents that read it stay off.
/// </summary>
public record MigrationEngineOptions
	: ExtractorEngineOptionsBase
{
	/// <summary>
	/// The clients signed in by the desktop form.
	/// </summary>
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

	/// <summary>
	/// Session tokens to sign in with, on the shard below.
	/// </summary>
	public Authorization_AccessTokens<ApiClientToken> Authorization_AccessTokens { get; init; }

	/// <summary>
	/// The organisation's host the access tokens belong to.
	/// </summary>
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }

	/// <summary>
	/// Sign-in through a browser, whose profile is kept in the cache path below.
	/// </summary>
	public Authorization_BotClicker Authorization_BotClicker { get; init; }

	public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }

	public Include_User Include_User { get; init; }

	public Include_UserCategory Include_UserCategory { get; init; }

	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }

	public Include_Contact Include_Contact { get; init; }

	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }

	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }

	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }

	public Include_ContactWebAddress Include_ContactWebAddress { get; init; }

	public Include_ContactSocialAddress Include_ContactSocialAddress { get; init; }

	public Include_ContactNote Include_ContactNote { get; init; }

	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }

	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }

	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	public Include_CalendarEntry Include_CalendarEntry { get; init; }

	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; }

	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }

	public Include_CalendarEntryParticipatingEmailAddress Include_CalendarEntryParticipatingEmailAddress { get; init; }

	public Include_TaskEntry Include_TaskEntry { get; init; }

	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }

	public Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { get; init; }

	public Include_Communication Include_Communication { get; init; }

	public Include_CommunicationRelatedContact Include_CommunicationRelatedContact { get; init; }

	public Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { get; init; }

	public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; }

	public Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { get; init; }

	/// <summary>
	/// The e-mail attachments are read by CommunicationDocumentFileAgent into files of their e-mail,
	/// whose content is downloaded into the cache path.
	/// </summary>
	public Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { get; init; }

	public Include_DocumentFile Include_DocumentFile { get; init; }

	public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; }

	public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

	/// <summary>
	/// Hands these options to a fresh MigrationEngine; results stream as the caller enumerates them.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(global::Framework.ILogger Logger, CancellationToken Token)
	{
		return new MigrationEngine().InvokeAsync(this, Logger, Token);
	}
}
