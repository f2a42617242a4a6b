/*
 * Gives the base results record a HubSpot-specific type, so base results can be rewrapped wherever
 * this type is expected.
 */
using UniversalMigrator.Connectivity.HubSpot;

namespace UniversalMigrator.Common.HubSpot.Agents;

/// <summary>
/// ApiClientInfoResults
/// </summary>
public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient>
{
	/// <summary>
	/// ApiClientInfoResults
	/// </summary>
	public ApiClientInfoResults() { }

	/// <summary>
	/// ApiClientInfoResults
	/// </summary>
	/// <param name="Results"></param>
	public ApiClientInfoResults(UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient> Results)
	{
		// Each property is assigned from Results; a property not listed here keeps its default.
		ApiClients = Results.ApiClients;
		ByClient = Results.ByClient;
		ByUser = Results.ByUser;
		ByClients = Results.ByClients;
		ByUsers = Results.ByUsers;
		DefaultClient = Results.DefaultClient;
		DefaultUser = Results.DefaultUser;
	}
}
