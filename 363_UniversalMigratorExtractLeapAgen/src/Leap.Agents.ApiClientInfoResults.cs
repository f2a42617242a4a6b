/*
 * Leap-specific form of the generic client and user results; its second constructor copies the
 * client list, the lookups both ways and the defaults from a generic instance into this type.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Leap;

namespace UniversalMigrator.Extract.Leap.Agents;

public record ApiClientInfoResults : ApiClientInfoResults<UserJson, ApiClient>
{
	public ApiClientInfoResults()
	{
	}

	public ApiClientInfoResults(ApiClientInfoResults<UserJson, ApiClient> Results)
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
