/*
 * Narrows the generic client-info results to the Sharepoint UserJson and ApiClient types, with a
 * constructor that copies a base instance's values.
 */
using UniversalMigrator.Connectivity.Sharepoint;


namespace UniversalMigrator.Common.Sharepoint.Agents;

public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient>
{
	public ApiClientInfoResults()
	{
	}

	/// <summary>
	/// Rewraps a result built as the generic base type as this Sharepoint record by assigning the
	/// seven listed properties.
	/// </summary>
	public ApiClientInfoResults(UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient> Results)
	{
		this.ApiClients    = Results.ApiClients;
		this.ByClient      = Results.ByClient;
		this.ByUser        = Results.ByUser;
		this.ByClients     = Results.ByClients;
		this.ByUsers       = Results.ByUsers;
		this.DefaultClient = Results.DefaultClient;
		this.DefaultUser   = Results.DefaultUser;
	}
}
