/*
 * Clio-specific results record binding the generic results to UserJson and CachedApiClient.
 */
using UniversalMigrator.Agents;

using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Caching;


namespace UniversalMigrator.Common.Clio.Agents;

public record ApiClientInfoResults
: UniversalMigrator.Agents.ApiClientInfoResults<UserJson, CachedApiClient>
{
	public ApiClientInfoResults() : base()
	{}

	/// <summary>
	/// Copies every map plus the default client and user from a generic results instance, so
	/// generic output can be rewrapped in this type.
	/// </summary>
	public ApiClientInfoResults(
		UniversalMigrator.Agents
		.ApiClientInfoResults<
			UserJson,
			CachedApiClient>	Results)
	{
		ApiClients	= Results.ApiClients;
		ByClient	= Results.ByClient;
		ByUser		= Results.ByUser;
		ByClients	= Results.ByClients;
		ByUsers		= Results.ByUsers;

		DefaultClient	= Results.DefaultClient;
		DefaultUser		= Results.DefaultUser;
	}
}
