using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.PracticePanther;

/// <summary>
/// Options for one extraction run against the practice-management web API: how to sign in, whether
/// archived accounts, contacts and matters that other records name are looked up, and which record
/// kinds to extract. A setting left out stays null, and the agents that read it stay off.
/// </summary>
public record MigrationEngineOptions
	: ExtractorEngineOptionsBase
{
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

	public Authorization_AccessTokens Authorization_AccessTokens { get; init; }

	/// <summary>
	/// Each is exchanged for a client's tokens before the client is built.
	/// </summary>
	public Authorization_RefreshTokens Authorization_RefreshTokens { get; init; }

	/// <summary>
	/// The shard that the access tokens, refresh tokens and browser sign-in go to.
	/// </summary>
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }

	public Authorization_Browser Authorization_Browser { get; init; }

	/// <summary>
	/// Fetches, one by one, the archived accounts and contacts that other records name.
	/// </summary>
	public Include_Contact_Via_Search Include_Contact_Via_Search { get; init; }

	/// <summary>
	/// Fetches, one by one, the archived matters that other records name.
	/// </summary>
	public Include_Matter_Via_Search Include_Matter_Via_Search { get; init; }

	public Include_User Include_User { get; init; }

	public Include_Contact Include_Contact { get; init; }

	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }

	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }

	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }

	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }

	public Include_ContactNote Include_ContactNote { get; init; }

	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }

	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }

	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	public Include_Matter Include_Matter { get; init; }

	public Include_MatterNote Include_MatterNote { get; init; }

	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }

	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }

	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }

	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }

	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }

	public Include_CalendarEntry Include_CalendarEntry { get; init; }

	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }

	public Include_TaskEntry Include_TaskEntry { get; init; }

	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }

	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }

	public Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { get; init; }

	public Include_Communication Include_Communication { get; init; }

	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; }

	public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; }

	public Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { get; init; }

	public Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { get; init; }

	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; }

	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; }

	public Include_FeeActivityTemplate Include_FeeActivityTemplate { get; init; }

	/// <summary>
	/// Its Billed and Unbilled parts choose the time entries by whether they are billed.
	/// </summary>
	public Include_TimeActivity Include_TimeActivity { get; init; }

	/// <summary>
	/// Its Billed and Unbilled parts choose the expenses by whether they are billed.
	/// </summary>
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }

	/// <summary>
	/// Its Billed and Unbilled parts choose the flat fees by whether they are billed.
	/// </summary>
	public Include_FeeActivity Include_FeeActivity { get; init; }

	public Include_GlBankAccount Include_GlBankAccount { get; init; }

	public Include_GlTransaction Include_GlTransaction { get; init; }

	public Include_GlActivity Include_GlActivity { get; init; }

	/// <summary>
	/// Each folder entry of the document list becomes a folder of documents.
	/// </summary>
	public Include_DocumentFolder Include_DocumentFolder { get; init; }

	/// <summary>
	/// Each document becomes a file, which folders of documents hold by their ids.
	/// </summary>
	public Include_DocumentFile Include_DocumentFile { get; init; }

	/// <summary>
	/// Each document's file, downloaded, becomes the file's one version.
	/// </summary>
	public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; }

	/// <summary>
	/// Where set, each downloaded file is named by a record of the document cache.
	/// </summary>
	public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

	/// <summary>
	/// Hands these options to a fresh MigrationEngine; results stream as the caller enumerates them.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(global::Framework.ILogger Logger, CancellationToken Token)
	{
		return new MigrationEngine().InvokeAsync(this, Logger, Token);
	}
}
