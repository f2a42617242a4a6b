/*
 * Record type endpoint typed to RecordTypeJson and ApiClient; its base supplies all behaviour.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class RecordTypeEndpoint : RecordTypeEndpointBase<RecordTypeJson, ApiClient>
{
}
