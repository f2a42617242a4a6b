/*
 * Turns each configured access token into a SQL Server legacy database connection. It looks up the
 * token's license through the license API, lists that license's child databases and builds the
 * connection from a child's connection string.
 */
using System.Linq;
using System.Net.Http.Json;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

internal class AccessTokenAuthenticationAgent : AgentBase<Include_All, NoAgentArgs>
{
	[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
	public required Authorization_AccessTokens Authorization_AccessTokens { protected get; init; } = null!;

	protected override async IAsyncEnumerable<object> InvokeInternalAsync(
		[EnumeratorCancellation] CancellationToken Token)
	{
		// When the access-token option produces no value at all, the agent ends without yielding
		// anything.
		if (
			Authorization_AccessTokens
				.TryGetValues()
				.WhereIsNotBlank()
				.WithGracefulCancellation(Token) is not {} Value
		) yield break;
		foreach (var AccessToken in Value)
		{
			LegacyDatabaseConnection? Connection = null;
			
			// A fresh client is created for each token, pinned to the default shard.
			var api = new LicenseApiClient()
			{
				Shard = LicenseShards.Default
			};
			var license = await api.GetLicenseAsync(AccessToken, Token).DefaultAwait();
			// The child databases are read fully into a list before any connection is built from
			// them.
			var children = await api.ListChildDbsAsync(license, Token).ToListAsync(Token).DefaultAwait();
			foreach (var child in children)
			{
				Connection = new LegacyDatabaseConnection
				{
					ConnectionString = child.Database_ConnectionString,
					ConnectionType = DatabaseConnectionType.SqlServer
				};
			}
			yield return Connection!;
		}
	}
}
