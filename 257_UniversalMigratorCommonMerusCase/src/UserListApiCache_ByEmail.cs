/*
 * Indexes users by their Email, comparing case-insensitively under invariant culture.
 */
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;

public class UserListApiCache_ByEmail : AsyncLookup<string, UserListJson>
{
	public required UserListApiCache Cache
	{
		protected get;
		init;
	}

	protected override IEqualityComparer<string> GetIdsComparer()
	{
		return StringComparer.InvariantCultureIgnoreCase;
	}

	protected override string GetId(UserListJson Input)
	{
		return Input.Email;
	}

	protected override IAsyncEnumerable<UserListJson> GetValuesAsync()
	{
		// The user list cache is itself returned as the async sequence of values to index.
		return Cache;
	}
}
