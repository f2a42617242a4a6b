using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeanLaw;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.LeanLaw;

/// <summary>
/// Settings for one extraction run: how the run signs in (Authorization_) and which record kinds
/// it extracts (Include_), as the agents of <see cref="MigrationEngine"/> take them. A setting left
/// out stays null, and the agents that read it stay off.
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }
	public Authorization_AccessTokens Authorization_AccessTokens { get; init; }
	public Authorization_BotClicker Authorization_BotClicker { get; init; }
	public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }

	public Include_User Include_User { get; init; }
	public Include_RateClassParticipatingUser Include_RateClassParticipatingUser { get; init; }
	public Include_PracticeArea Include_PracticeArea { get; init; }

	public Include_Contact Include_Contact { get; init; }
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
	public Include_ContactNote Include_ContactNote { get; init; }
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	public Include_Matter Include_Matter { get; init; }
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }

	public Include_TextSnippet Include_TextSnippet { get; init; }
	public Include_FeeActivityTemplate Include_FeeActivityTemplate { get; init; }
	public Include_TimeActivity Include_TimeActivity { get; init; }
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }
	public Include_FeeActivity Include_FeeActivity { get; init; }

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
