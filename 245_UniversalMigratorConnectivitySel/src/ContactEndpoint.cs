/*
 * The contact endpoint for ContactJson on ApiClient, configured wholly by ContactEndpointBase's
 * parameterless constructor.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class ContactEndpoint
    : ContactEndpointBase<ContactJson, ApiClient>
{
    public ContactEndpoint()
    {

    }
}
