/*
 * Endpoint for medical record entries keyed by long ids; its URIs derive from the medical records
 * URI configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class MedicalRecordEndpoint : Endpoint<long, MedicalRecordJson>
{
    public MedicalRecordEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.MedicalRecords);
}
