using UniversalMigrator.Connectivity.CasePacer;

namespace UniversalMigrator.Common.CasePacer.Agents;

/// <summary>
/// The signed-in clients and their users, which the agents take their default client from.
/// </summary>
/// <remarks>
/// Part-local: no part holds the common CasePacer agents, and only this part uses them.
/// </remarks>
public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient>
{
}
