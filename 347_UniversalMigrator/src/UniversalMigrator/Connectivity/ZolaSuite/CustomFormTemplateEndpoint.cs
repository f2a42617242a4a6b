/*
 * Fetches the whole set of form definitions from the CustomFormTemplate path in one GET and
 * returns the nullable array as received, so callers must handle null.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

public class CustomFormTemplateEndpoint : Endpoint, IGetAllEndpoint<CustomFormDefinitionByPracticeAreaJson>
{

    public async Task<ImmutableArray<CustomFormDefinitionByPracticeAreaJson>?> GetAllAsync(
        CancellationToken Token = default)
    {
        string uri = AbsoluteUri(nameof(CustomFormTemplate));
        return await ApiClient.GetUriAsync<ImmutableArray<CustomFormDefinitionByPracticeAreaJson>?>(uri, Token);
    }
}
