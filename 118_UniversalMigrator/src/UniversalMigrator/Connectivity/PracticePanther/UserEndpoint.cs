/*
 * Reads UserJson records from users, and adds a shortcut that passes current-user as the id.
 */
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.PracticePanther;

public class UserEndpoint()
	: JsonEndpoint<UserJson>
{
	protected override string GetFragment() => "users";


	/// <summary>
	/// Goes through GetAsync, so the request path is users/current-user.
	/// </summary>
	public Task<UserJson> GetCurrentUserAsync(
		CancellationToken token = default
	) => GetAsync("current-user", token);
}
