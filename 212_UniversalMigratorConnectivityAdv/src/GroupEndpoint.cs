/*
 * Group endpoint typed to GroupJson and ApiClient; GroupEndpointBase supplies all of its
 * behaviour.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class GroupEndpoint : GroupEndpointBase<GroupJson, ApiClient>
{
}
