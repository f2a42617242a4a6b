namespace UniversalMigrator.Common.Egnyte.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Egnyte;

/// <summary>
/// The signed-in clients with the user behind each, as the caches read them through the default
/// client.
/// </summary>
public record ApiClientInfoResults : ApiClientInfoResults<UserJson, ApiClient>
{
	public ApiClientInfoResults()
	{
	}

	/// <summary>
	/// Copies every member of a base-typed result so a generic result can be used where this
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
