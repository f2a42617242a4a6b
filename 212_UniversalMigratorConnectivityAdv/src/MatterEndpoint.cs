/*
 * Endpoint for MatterJson records, giving EndpointBase the literal advpm__Matter__c table name.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class MatterEndpoint : EndpointBase<MatterJson, ApiClient>
{
    public MatterEndpoint() : base("advpm__Matter__c")
    {
    }
}
