/*
 * Gives the generic info results their MailChimp types, with a constructor that copies every
 * lookup and default from an existing generic result.
 */
using MailChimp.Net.Models;
using UniversalMigrator.Connectivity.MailChimp;

namespace UniversalMigrator.Common.MailChimp.Agents;

public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<ApiInfo, ApiClient>
{
	public ApiClientInfoResults()
	{
	}
	public ApiClientInfoResults(UniversalMigrator.Agents.ApiClientInfoResults<ApiInfo, ApiClient> Results)
	{
		ApiClients = Results.ApiClients;
		ByClient   = Results.ByClient;
		ByUser     = Results.ByUser;
		ByClients  = Results.ByClients;
		ByUsers    = Results.ByUsers;
		DefaultClient = Results.DefaultClient;
		DefaultUser = Results.DefaultUser;
	}
}
