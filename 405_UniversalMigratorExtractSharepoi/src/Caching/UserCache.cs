using UniversalMigrator.Common.Sharepoint.Agents;
using UniversalMigrator.Connectivity.Sharepoint;

namespace UniversalMigrator.Common.Sharepoint.Caching;

/// <summary>
/// The site's users by id, listed once through the default client; empty when no client signed in.
/// </summary>
public class UserCache : AsyncDictionary<long, UserJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override IAsyncEnumerable<UserJson> GetValuesAsync() =>
		ApiClients.DefaultClient?.Users.ListAsync() ?? AsyncEnumerable.Empty<UserJson>();
}
