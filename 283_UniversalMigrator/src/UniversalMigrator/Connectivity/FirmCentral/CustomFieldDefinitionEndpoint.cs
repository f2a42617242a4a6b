/*
 * Two endpoints list custom field definitions, one for contacts and one for matters. Each makes a
 * single GetJsonFromMattersAsync call that differs only in its path, and returns a nullable array.
 */
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.FirmCentral
{
    public class ContactCustomFieldDefinitionEndpoint : Endpoint
    {
        public Task<ImmutableArray<CustomFieldDefinitionJson>?> ListAsync(CancellationToken Token = default)
        {
            // Contact definitions also go through the matters-side helper rather than
            // GetJsonFromContactsAsync.
            return ApiClient.GetJsonFromMattersAsync<ImmutableArray<CustomFieldDefinitionJson>?>(c.Get_ContactCustomFieldDefinition_RelativePath, Token);
        }
    }

    public class MatterCustomFieldDefinitionEndpoint : Endpoint
    {
        public Task<ImmutableArray<CustomFieldDefinitionJson>?> ListAsync(CancellationToken Token = default)
        {
            return ApiClient.GetJsonFromMattersAsync<ImmutableArray<CustomFieldDefinitionJson>?>(c.Get_MatterCustomFieldDefinition_RelativePath, Token);
        }
    }
}
