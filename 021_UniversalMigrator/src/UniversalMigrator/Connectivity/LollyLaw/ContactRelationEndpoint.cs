/*
 * Fetches every relation of one contact in a single unpaged request. The URL is built from the
 * contact-by-id template, the id and a relations suffix, and ListAllAsync unwraps the Data array
 * from the response that ListAllResponseAsync returns.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LollyLaw;

public class ContactRelationEndpoint : Endpoint<ContactRelationJson>
{
  public async Task<ListResponseJson<ContactRelationJson>?> ListAllResponseAsync( long? Id,
                                                                                  CancellationToken Token = default )
  {
    ListResponseJson<ContactRelationJson>? result = null;
    // A null id skips the request and yields null from both methods.
    if (Id is not null)
    {
      string url = ApiClient.Shard.ApiHost.AbsoluteUri($"{UrlTemplate.ContactById()}{Id}{UrlTemplate.RelationsSuffix()}");

      var request = ApiClient.AuthenticatedBuilder
        .HttpGet()
        .Uri(url);
      result = await AcceptJsonAsync<ListResponseJson<ContactRelationJson>>(ApiClient.DefaultSender, request, Token)
        .DefaultAwait();
    }

    return result;
  }

  public async Task<ImmutableArray<ContactRelationJson>?> ListAllAsync( long? Id, CancellationToken Token = default )
  {
    var result = await ListAllResponseAsync(Id, Token)
      .DefaultAwait();

    return result?.Data;
  }
}
