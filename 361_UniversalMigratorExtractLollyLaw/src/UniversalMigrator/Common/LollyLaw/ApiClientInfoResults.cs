using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LollyLaw;

namespace UniversalMigrator.Common.LollyLaw.Agents;

/// <summary>
/// The signed-in clients and their users, as the client info agent resolves them.
/// </summary>
public record ApiClientInfoResults : ApiClientInfoResults<UserJson, ApiClient>
{
}
