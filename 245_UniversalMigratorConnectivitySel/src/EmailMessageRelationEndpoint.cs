/*
 * The EmailMessageRelationJson endpoint on ApiClient. It passes no name and relies on
 * EmailMessageRelationEndpointBase's parameterless constructor.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class EmailMessageRelationEndpoint
    : EmailMessageRelationEndpointBase<EmailMessageRelationJson, ApiClient>
{
    public EmailMessageRelationEndpoint()
    {

    }
}
