/*
 * Endpoint for user roles, rooted at a fixed path under the access base path.
 */
using UniversalMigrator.Connectivity.Dordelio.Translation;

namespace UniversalMigrator.Connectivity.Dordelio;

public class UserRoleEndpoint : Endpoint<UserRoleJson>
{
	protected override string RootUri()
	{
		return StageUri(Constants.AccessBasePath, Constants.UserRolesUri);
	}
}
