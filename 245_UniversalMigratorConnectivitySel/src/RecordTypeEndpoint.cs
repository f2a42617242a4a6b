/*
 * The RecordTypeJson endpoint on ApiClient, configured only by RecordTypeEndpointBase's
 * parameterless constructor, with no name passed here.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class RecordTypeEndpoint
    : RecordTypeEndpointBase<RecordTypeJson, ApiClient>
{
    public RecordTypeEndpoint()
    {

    }
}
