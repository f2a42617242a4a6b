/*
 * Registers the known service shards. Only US is defined, with its web and API hosts and the
 * client id, user pool and region used for sign-in. All holds that shard, and FromClientId looks a
 * shard up by client id.
 */
using System.Collections.Immutable;
using System.Linq;
using static System.Runtime.InteropServices.ImmutableCollectionsMarshal;

namespace UniversalMigrator.Connectivity.LexWorkplace;

public static class Shards
{
	public static Shard US { get; } = new()
	{
		Name = nameof(US),
		WebHost = ShardHosts.CreateHttps("clio.com"),
		ApiHost = ShardHosts.CreateHttps("app.clio.com"),
		Cognito_ClientId = "YOUR_COGNITO_CLIENT_ID",
		Cognito_UserPoolId = "YOUR_COGNITO_USER_POOL_ID",
		Cognito_Region = "us-east-1"
	};

	/// <summary>
	/// AsImmutableArray wraps the new array without copying it.
	/// </summary>
	public static ImmutableArray<Shard> All { get; } = AsImmutableArray(new Shard[] { US });

	/// <summary>
	/// Exact, case-sensitive match on client id; the first match wins, and an unknown id gives
	/// null.
	/// </summary>
	public static Shard? FromClientId(string Input) => All.Where(x => x.Cognito_ClientId == Input).FirstOrDefault();
}
