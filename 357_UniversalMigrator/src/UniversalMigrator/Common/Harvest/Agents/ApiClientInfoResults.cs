/*
 * Binds the generic client info results to UserJson and ApiClient.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Harvest;

namespace UniversalMigrator.Common.Harvest.Agents;

public record ApiClientInfoResults : ApiClientInfoResults<UserJson, ApiClient>
{
}
