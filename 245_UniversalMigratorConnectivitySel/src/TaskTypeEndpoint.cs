/*
 * An endpoint for TaskTypeJson on ApiClient, which hands EndpointBase the name
 * seltalio_pm__Task_Type__c and nothing more.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class TaskTypeEndpoint
    : EndpointBase<TaskTypeJson, ApiClient>
{
    public TaskTypeEndpoint()
        : base("seltalio_pm__Task_Type__c")
    {

    }
}
