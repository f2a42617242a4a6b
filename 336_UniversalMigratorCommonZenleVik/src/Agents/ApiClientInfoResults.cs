using UniversalMigrator.Connectivity.ZenleVik;

namespace UniversalMigrator.Common.ZenleVik.Agents;

/// <summary>
/// The signed-in clients with their users, as the queries and the agents of the module read them
/// (DefaultClient first of all).
/// </summary>
public record ApiClientInfoResults : ApiClientInfoResults<UserJson, ApiClient>;
