using UniversalMigrator.Connectivity.RocketMatter;
namespace UniversalMigrator.Common.RocketMatter.Agents;

/// <summary>
/// The signed-in clients with their users, as the caches and the agents of the module read them
/// (DefaultClient first of all).
/// </summary>
public record ApiClientInfoResults : ApiClientInfoResults<UserJson, ApiClient>
{
	public ApiClientInfoResults() { }

	/// <summary>
	/// Copies every result property so the base result can be carried as this concrete record.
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
