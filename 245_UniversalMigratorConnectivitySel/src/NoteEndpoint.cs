/*
 * An endpoint for NoteJson on ApiClient. It gives EndpointBase the name seltalio_pm__Note__c and
 * does nothing else.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class NoteEndpoint
    : EndpointBase<NoteJson, ApiClient>
{
    public NoteEndpoint()
        : base("seltalio_pm__Note__c")
    {

    }
}
