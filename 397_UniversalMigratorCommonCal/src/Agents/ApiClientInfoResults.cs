using UniversalMigrator.Connectivity.Cal;

namespace UniversalMigrator.Common.Cal.Agents;

/// <summary>
/// The signed-in clients and their users, as the Cal queries take them.
/// </summary>
public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient>
{
}
