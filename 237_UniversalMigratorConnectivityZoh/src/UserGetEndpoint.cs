/*
 * Fetches a single user by Id from users/{Id}.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Zoho;

public class UserGetEndpoint : GetIdEndpoint<UserJson>
{
    protected override string UriFragment()
        => $"users/{Id}";
}
