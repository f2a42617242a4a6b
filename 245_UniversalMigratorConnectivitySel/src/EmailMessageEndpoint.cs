/*
 * The EmailMessageJson endpoint on ApiClient, built only by EmailMessageEndpointBase's
 * parameterless constructor, with no name passed here.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class EmailMessageEndpoint
    : EmailMessageEndpointBase<EmailMessageJson, ApiClient>
{
    public EmailMessageEndpoint()
    {

    }
}
