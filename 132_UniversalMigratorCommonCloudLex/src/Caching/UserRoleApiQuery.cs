/*
 * Streams the user roles that the API client returns, one at a time, as an async sequence for the
 * caching layer.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

public class UserRoleApiQuery : ApiQuery<UserRoleJson>
{
	protected override async IAsyncEnumerable<UserRoleJson> GetValuesAsync(ApiClient ApiClient, UserJson User, [EnumeratorCancellation] CancellationToken Token)
	{
		// The full role list arrives in one awaited call, then goes through EmptyIfNull before its
		// items are yielded.
		foreach (UserRoleJson? item in (await ApiClient.UserRole.GetAsync(Token).DefaultAwait()).EmptyIfNull())
		{
			yield return item;
		}
	}
}
