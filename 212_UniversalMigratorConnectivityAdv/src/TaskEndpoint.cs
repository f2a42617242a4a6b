/*
 * Task endpoint typed to TaskJson and ApiClient; TaskEndpointBase supplies all behaviour.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class TaskEndpoint : TaskEndpointBase<TaskJson, ApiClient>
{
}
