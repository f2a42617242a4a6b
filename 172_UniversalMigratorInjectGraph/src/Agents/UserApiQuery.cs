/*
 * Yields the users returned by the Graph users listing, one at a time, as an API query.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Graph;
using Microsoft.Graph.Models;
using GraphUser = Microsoft.Graph.Models.User;
using Microsoft.Graph;
using System.Threading;

namespace UniversalMigrator.Inject.Graph.Agents;

internal class UserApiQuery : ApiQuery<User>
{
	protected async override IAsyncEnumerable<User> GetValuesAsync(ApiClient ApiClient, DirectoryObject User, CancellationToken Token)
	{
		// ToListAsync collects the whole listing before the first user is yielded, so callers see
		// nothing until it finishes; the token is passed to both steps.
		foreach (var x in await ApiClient.Client.Users.ListAsync(Token).ToListAsync(Token))
			yield return x;
	}
}
