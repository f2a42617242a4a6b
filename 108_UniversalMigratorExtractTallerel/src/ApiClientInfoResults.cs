/*
 * Lets a generic client-info result over user and API client types be rewrapped as this concrete
 * record by assigning its seven properties onto a new instance.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Extract.Tallerel.Agents;

public record ApiClientInfoResults()
	: ApiClientInfoResults<UserJson, ApiClient>
{
	public ApiClientInfoResults(ApiClientInfoResults<UserJson, ApiClient> Results)
		: this()
	{
		ApiClients = Results.ApiClients;
		ByClient = Results.ByClient;
		ByUser = Results.ByUser;
		ByClients = Results.ByClients;
		ByUsers = Results.ByUsers;
		DefaultClient = Results.DefaultClient;
		DefaultUser = Results.DefaultUser;
	}
}
