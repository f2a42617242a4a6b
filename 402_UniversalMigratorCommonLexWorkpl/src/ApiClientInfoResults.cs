using UniversalMigrator.Connectivity.LexWorkplace;

namespace UniversalMigrator.Common.LexWorkplace.Agents;

/// <summary>
/// The signed-in clients and their users, which the extraction agents take their default client
/// and user from.
/// </summary>
public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient>
{
}
