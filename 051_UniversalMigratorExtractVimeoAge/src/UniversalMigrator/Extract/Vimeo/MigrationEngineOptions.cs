using Framework;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Vimeo;

/// <inheritdoc cref="ExtractorEngineOptionsBase"/>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	/// <summary>Credentials for authenticating via client applications</summary>
	public Authorization_ApiClients<ApiClient>? Authorization_ApiClients { get; init; }

	/// <summary>Credentials for authenticating via access tokens</summary>
	public Authorization_AccessTokens? Authorization_AccessTokens { get; init; }

	/// <summary>Credentials for authenticating via the session cookies of a signed-in browser</summary>
	public Authorization_SessionTokens? Authorization_SessionTokens { get; init; }

	/// <summary>Optional credentials for authenticating via a browser</summary>
	public Authorization_Browser? Authorization_Browser { get; init; }

	/// <summary>Optional credentials for authenticating via an automated browser</summary>
	public Authorization_BotClicker? Authorization_BotClicker { get; init; }

	/// <summary>The browser profile that the automated browser keeps between runs</summary>
	public Authorization_UrlInvoker_CachePath? Authorization_UrlInvoker_CachePath { get; init; }

	/// <summary>The shard that every sign-in other than a ready client goes to</summary>
	public Authorization_Shard<Shard>? Authorization_Shard { get; init; }

	/// <summary>
	/// Each user of a client is a contact (with its e-mail address) and a matter; the user's
	/// projects are document folders and its videos document files, one version per download
	/// rendition, kept in the cache path.
	/// </summary>
	public Include_Contact? Include_Contact { get; init; }
	public Include_ContactEmailAddress? Include_ContactEmailAddress { get; init; }
	public Include_Matter? Include_Matter { get; init; }
	public Include_DocumentFolder? Include_DocumentFolder { get; init; }
	public Include_DocumentFile? Include_DocumentFile { get; init; }
	public Include_DocumentFileNote? Include_DocumentFileNote { get; init; }
	public Include_DocumentFileVersion? Include_DocumentFileVersion { get; init; }
	public Include_DocumentFileCustomFieldDefinition? Include_DocumentFileCustomFieldDefinition { get; init; }
	public Include_DocumentFileCustomFieldValue? Include_DocumentFileCustomFieldValue { get; init; }
	public Include_DocumentFileVersionCustomFieldDefinition? Include_DocumentFileVersionCustomFieldDefinition { get; init; }
	public Include_DocumentFileVersionCustomFieldValue? Include_DocumentFileVersionCustomFieldValue { get; init; }
	public Include_DocumentContent_CachePath? Include_DocumentContent { get; init; }

	/// <summary>
	/// A fresh engine is created per call, so no state carries over between invocations; results
	/// stream lazily and stop when the token is cancelled.
	/// </summary>
	public override IAsyncEnumerable<object?> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
