/*
 * Binds custom field definitions, keyed by long ids, to the shared operations, using the
 * custom_fields path.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class CustomFieldDefinitionEndpoint(ApiClient Client)
    : Endpoint<long, CustomFieldDefinitionJson>(Client, DefaultUris())
{
    private static EndpointUris DefaultUris() => EndpointUris.FromDefault(UriConfigurations.CustomFieldDefinitions);
}
