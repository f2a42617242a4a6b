using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Agents;

public record ApiClientInfoResults : ApiClientInfoResults<UserJson, ApiClient>
{
	public ApiClientInfoResults() { }

	/// <summary>
	/// Copies every property from the generic results so they can be used as this record type.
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
