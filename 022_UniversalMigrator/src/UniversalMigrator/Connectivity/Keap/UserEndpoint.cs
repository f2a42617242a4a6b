/*
 * Finds the current user by fetching a separate current-user record and then matching its email
 * against the listed users.
 */
namespace UniversalMigrator.Connectivity.Keap;

public class UserEndpoint
	: JsonEndpoint<UserJson>
{
	protected override string GetFragment() => a.p.hy();
	
	public async Task<UserJson?> GetCurrentUserAsync(
		CancellationToken token = default)
	{
		var path = a.p.kk();
		var currentUser = await GetJsonAsync<CurrentUserJson>(path, token).DefaultAwait();
		var tret = currentUser;
		// Walks the user list page by page, stops at the first email match, and returns null if no
		// user matches.
		return await EnumerateAsync(token)
			.Where(x => x.Email_Address.AsText().Equals(tret?.Email))
			.FirstOrDefaultAsync(token)
			.DefaultAwait();
	}
}
