using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Common.IManageWork.Agents;

/// <summary>
/// The signed-in clients with the current user of each, as the caches and agents read them.
/// </summary>
public record ApiClientInfoResults : ApiClientInfoResults<UserJson, ApiClient>
{
}
