using UniversalMigrator.Connectivity.Obvano;

namespace UniversalMigrator.Common.Obvano.Agents;

/// <summary>
/// The signed-in clients and their users, as the client info agent resolves them.
/// </summary>
/// <remarks>
/// The tree holds no common part for this service, and only this part reads it, so it stands here.
/// </remarks>
public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient>
{
	public ApiClientInfoResults()
	{
	}
}
