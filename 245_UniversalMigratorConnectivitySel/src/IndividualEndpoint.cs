/*
 * The IndividualJson endpoint on ApiClient, configured solely by IndividualEndpointBase's
 * parameterless constructor, with no name passed here.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class IndividualEndpoint
    : IndividualEndpointBase<IndividualJson, ApiClient>
{
    public IndividualEndpoint()
    {

    }
}
