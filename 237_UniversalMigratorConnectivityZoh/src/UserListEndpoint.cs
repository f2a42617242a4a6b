/*
 * Lists all users, page by page, from users/.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Zoho;

public class UserListEndpoint : PageEndpoint<UserJson>
{
	protected override string UriFragment()
	    => $"users/";
}
