using Framework;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MailChimp;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.MailChimp;

/// <summary>
/// Options of the extraction: how to sign in, and which records the agents of the module make.
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }
	public Authorization_AccessTokens Authorization_AccessTokens { get; init; }
	public Authorization_Browser Authorization_Browser { get; init; }
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }
	public Include_ContactCategory Include_ContactCategory { get; init; }
	public Include_Tag Include_Tag { get; init; }
	public Include_Contact Include_Contact { get; init; }
	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
	public Include_TagRelatedContact Include_TagRelatedContact { get; init; }
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }
	public Include_ContactNote Include_ContactNote { get; init; }

	/// <summary>
	/// Each call starts a fresh engine over these options; its results stream as they are
	/// enumerated.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
