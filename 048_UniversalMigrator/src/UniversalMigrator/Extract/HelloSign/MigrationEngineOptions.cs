using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.HelloSign;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.HelloSign;

/// <inheritdoc cref="ExtractorEngineOptionsBase"/>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	/// <summary>Credentials for authenticating via ready client applications</summary>
	public Authorization_ApiClients<ApiClient>? Authorization_ApiClients { get; init; }

	/// <summary>Credentials for authenticating via service (API key) tokens</summary>
	public Authorization_ServiceTokens? Authorization_ServiceTokens { get; init; }

	/// <summary>Optional credentials for authenticating via a browser</summary>
	public Authorization_Browser? Authorization_Browser { get; init; }

	/// <summary>The shard that every sign-in other than a ready client goes to</summary>
	public Authorization_Shard<Shard>? Authorization_Shard { get; init; }

	/// <summary>
	/// Each signature request is an e-mail communication with its sender, copied and signer
	/// addresses, and two document files (the signed PDF and the archive); each template is two
	/// document files. Downloads are kept in the cache path.
	/// </summary>
	public Include_Communication? Include_Communication { get; init; }
	public Include_CommunicationParticipatingEmailAddress? Include_CommunicationParticipatingEmailAddress { get; init; }
	public Include_DocumentFile? Include_DocumentFile { get; init; }
	public Include_DocumentFileVersion? Include_DocumentFileVersion { get; init; }
	public Include_DocumentContent_CachePath? Include_DocumentContent { get; init; }

	/// <summary>
	/// A fresh engine is created per call, so no state carries over between invocations; results
	/// stream lazily and stop when the token is cancelled.
	/// </summary>
	public override IAsyncEnumerable<object?> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
