/*
 * Endpoint for CourtJson records, handing EndpointTables.Court to EndpointBase as the table it
 * targets.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class CourtEndpoint : EndpointBase<CourtJson, ApiClient>
{
    public CourtEndpoint() : base(EndpointTables.Court)
    {
    }
}
