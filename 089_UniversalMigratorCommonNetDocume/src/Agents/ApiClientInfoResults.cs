/*
 * Narrows the generic client-info results to the NetDocuments user and client types. The copying
 * constructor carries over the client list, every client and user mapping and both defaults, so a
 * base instance can be returned as this record.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public record ApiClientInfoResults
    : UniversalMigrator.Agents.ApiClientInfoResults<EmailUserJson, ApiClient>
{
	public ApiClientInfoResults() : base()
	{
	}
	public ApiClientInfoResults(UniversalMigrator.Agents.ApiClientInfoResults<EmailUserJson, ApiClient>  Results)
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
