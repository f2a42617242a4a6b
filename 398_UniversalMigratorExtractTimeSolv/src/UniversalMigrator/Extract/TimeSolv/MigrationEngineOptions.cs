using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.TimeSolv;

/// <summary>
/// Options for one extraction run against the time-and-billing web API: how to sign in, the time
/// zone the read times are placed in, and which record kinds to extract. A setting left out stays
/// null, and the agents that read it stay off.
/// </summary>
public record MigrationEngineOptions
	: ExtractorEngineOptionsBase
{
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

	public Authorization_AccessTokens Authorization_AccessTokens { get; init; }

	/// <summary>
	/// The shard the access tokens and the browser sign-in go to.
	/// </summary>
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }

	public Authorization_Browser Authorization_Browser { get; init; }

	/// <summary>
	/// The time zone of the source's times; without one they are taken as UTC.
	/// </summary>
	public Target_TimeZone Target_TimeZone { get; init; }

	public Include_User Include_User { get; init; }

	public Include_ContactCategory Include_ContactCategory { get; init; }

	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }

	public Include_Contact Include_Contact { get; init; }

	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }

	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }

	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }

	public Include_ContactNote Include_ContactNote { get; init; }

	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }

	public Include_Matter Include_Matter { get; init; }

	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }

	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }

	public Include_MatterTrustAccountBalance Include_MatterTrustAccountBalance { get; init; }

	public Include_GlBankAccount Include_GlBankAccount { get; init; }

	public Include_CalendarEntry Include_CalendarEntry { get; init; }

	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }

	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }

	public Include_TaskEntry Include_TaskEntry { get; init; }

	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }

	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }

	public Include_TextSnippet Include_TextSnippet { get; init; }

	public Include_TextSnippetAssignedToUser Include_TextSnippetAssignedToUser { get; init; }

	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; }

	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; }

	public Include_TimeActivity Include_TimeActivity { get; init; }

	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }

	public Include_ArInvoice Include_ArInvoice { get; init; }

	public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { get; init; }

	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }

	/// <summary>
	/// Hands these options to a fresh MigrationEngine; results stream as the caller enumerates them.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(global::Framework.ILogger Logger, CancellationToken Token)
	{
		return new MigrationEngine().InvokeAsync(this, Logger, Token);
	}
}
