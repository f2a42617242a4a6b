/*
 * Fetches the text snippet list and unwraps the collection from the response wrapper.
 */
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.FirmCentral
{
    public class TextSnippetEndpoint : Endpoint
    {
        public async Task<ImmutableArray<TextSnippetJson>> ListAsync(CancellationToken Token = default)
        {
            var path = c.Get_TextSnippet_List_RelativePath;
            var result = await ApiClient.GetJsonFromMattersAsync<CollectionResponseJson<TextSnippetJson>>(path, Token);
            // An empty array replaces a null response, so callers get a non-nullable result.
            var list = result?.Collection ?? ImmutableArray<TextSnippetJson>.Empty;

            return list;
        }
    }
}
