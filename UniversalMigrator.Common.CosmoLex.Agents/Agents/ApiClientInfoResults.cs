using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CosmoLex;

namespace UniversalMigrator.Common.CosmoLex.Agents;

public record ApiClientInfoResults : ApiClientInfoResults<UserJson, ApiClient>
{
	public ApiClientInfoResults()
	{
	}

	/// <summary>
	/// Copies every member of a base-typed result, so a generic result can be used where this
	/// record is expected.
	/// </summary>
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
