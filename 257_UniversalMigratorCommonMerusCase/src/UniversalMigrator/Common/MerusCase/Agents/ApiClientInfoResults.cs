/*
 * A MerusCase-typed results record. Its copy constructor turns generic base results into this type
 * by assigning each base property in turn.
 */
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Agents;

public record ApiClientInfoResults
: UniversalMigrator.Agents.ApiClientInfoResults<
	UserItemJson,
	ApiClient>
{
	public ApiClientInfoResults() { }
	public ApiClientInfoResults(UniversalMigrator.Agents.ApiClientInfoResults<UserItemJson, ApiClient> Results)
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
