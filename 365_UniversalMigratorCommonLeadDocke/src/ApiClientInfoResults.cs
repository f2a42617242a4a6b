/*
 * Wraps the generic client-info results in a LeadDocket-specific record type.
 */
using UniversalMigrator.Connectivity.LeadDocket;

namespace UniversalMigrator.Common.LeadDocket.Agents;

public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient>
{
	public ApiClientInfoResults()
	{
	}

	/// <summary>
	/// Copies all seven properties from the generic results, so the data can be handled as this
	/// record type.
	/// </summary>
	public ApiClientInfoResults(UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient> Results)
	{
		this.ApiClients = Results.ApiClients;
		this.ByClient = Results.ByClient;
		this.ByUser = Results.ByUser;
		this.ByClients = Results.ByClients;
		this.ByUsers = Results.ByUsers;
		this.DefaultClient = Results.DefaultClient;
		this.DefaultUser = Results.DefaultUser;
	}
}
