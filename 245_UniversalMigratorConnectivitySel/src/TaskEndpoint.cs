/*
 * The TaskJson endpoint on ApiClient, built entirely by TaskEndpointBase's parameterless
 * constructor.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class TaskEndpoint
    : TaskEndpointBase<TaskJson, ApiClient>
{
    public TaskEndpoint()
    {

    }
}
