using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Dordelio.Translation;

namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// Endpoint for users, with a fixed root under the users base path.
/// </summary>
public class UserEndpoint : Endpoint<UserJson>
{
	protected override string RootUri()
	{
		return StageUri(Constants.UsersBasePath, Constants.UsersUri);
	}

	/// <summary>
	/// Gets the record associated with the current user.
	/// </summary>
	public Task<UserJson> GetCurrentUserAsync(CancellationToken Token = default)
	{
		// Reads the current-user address instead of an item address built from an Id.
		return GetAsync(Constants.CurrentUserUri, Token);
	}
}
