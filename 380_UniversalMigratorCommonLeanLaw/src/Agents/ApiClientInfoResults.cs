using UniversalMigrator.Connectivity.LeanLaw;

namespace UniversalMigrator.Common.LeanLaw.Agents;

/// <summary>
/// The signed-in clients and their users, as the LeanLaw queries take them.
/// </summary>
public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient>
{
}
