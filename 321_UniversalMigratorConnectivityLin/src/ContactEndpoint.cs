/*
 * Wraps a profile search and profile lookup HTTP API as contact operations. ListAsync builds a
 * walker that feeds alphanumeric search terms through GetPageAsync and keeps the included
 * ContactJson objects of each page. GetPageAsync and GetResponseAsync build relative request URLs,
 * read typed JSON and convert it with Create into a DynamicListResponse. GetCurrentUserAsync
 * chains three requests: the signed-in member's urn, then its public identifier, then the contact.
 * Each later step skips its request and returns null when handed a blank value.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LinkedIn;

public class ContactEndpoint : Endpoint
{
    public ConcurrentSearchWalker<ContactJson, string> ListAsync()
    {
        // GetId makes each contact's entityUrn its identity within the walker.
        var ReturnValue = new ConcurrentSearchWalker<string, ContactJson, string>
        {
            GetId = Json => Json.DynamicJsonId
        };

        ReturnValue.PageSize = 1_000;

        // Search terms come from the alphanumeric set, and one thread means one page request runs
        // at a time.
        ReturnValue.Terms = ConcurrentSearchEnumerables.AlphaNumeric;
        ReturnValue.Threads = 1;
        ReturnValue.GetPageAsync
            = async Request =>
              {
                  // The walker's current page of terms is joined into one string and sent as the
                  // search keywords.
                  var Input = Request.Page.Join();
                  // Contacts are taken from the page's included references by type, not from its
                  // top-level result ids.
                  var Response = (await GetPageAsync(Input, Request.Token)).GetIncludes<ContactJson>().ToImmutableArray();
                  return new()
                  {
                      Values = Response
                  };
              };

        return ReturnValue;
    }

    /// <summary>
    /// Convenience overload that always asks for the first page at the largest size the API limit
    /// allows.
    /// </summary>
    public Task<DynamicListResponse> GetPageAsync(string Input, CancellationToken Token = default)
    {
        var Request = new GetPageRequest
        {
            Skip = 0,
            Take = ApiLimits.MaxResults,
            Term = Input
        };
        return GetPageAsync(Request, Token);
    }

    public async Task<DynamicListResponse> GetPageAsync(GetPageRequest Input, CancellationToken Token = default)
    {
        var Term = Input.Term;
        // Missing paging values fall back to starting at 0 and taking ApiLimits.MaxResults.
        var Skip = Input.Skip.GetValueOrDefault(0);
        var Take = Input.Take ?? ApiLimits.MaxResults;
        // count carries Take and start carries Skip; the term is placed in the URL exactly as
        // given, and queryContext limits results to profiles.
        var ResponseAbsoluteUri
            = AbsoluteUri
            ($"voyager/api/search/blended?count={Take}&origin=MENTION_TYPEAHEAD&q=type&keywords={Term}&queryContext=List(resultTypes-%3E(PROFILE))&start={Skip}");
        return (await GetJsonAsync<ElementsPageResponseJson>(ResponseAbsoluteUri.Uri, Token)).Create();
    }

    public async Task<DynamicListResponse> GetResponseAsync(string PublicIdentifier, CancellationToken Token = default)
    {
        var ResponseAbsoluteUri = AbsoluteUri("voyager/api/identity/profiles/" + PublicIdentifier + "/profileView");
        return (await GetJsonAsync<GetProfilePageResponseJson>(ResponseAbsoluteUri.Uri, Token)).Create();
    }

    public async Task<ContactJson?> GetAsync(string PublicIdentifier, CancellationToken Token = default)
    {
        ContactJson? ReturnValue = default;
        if (PublicIdentifier.IsNotBlank())
        {
            // Only the first ContactJson among the results is kept, so an empty profile view
            // yields null.
            ReturnValue = (await GetResponseAsync(PublicIdentifier, Token)).GetResults<ContactJson>().FirstOrDefault();
        }

        return ReturnValue;
    }

    public async Task<string?> GetPublicIdentifierAsync(string Urn, CancellationToken Token = default)
    {
        string? ReturnValue = default;
        if (Urn.IsNotBlank())
        {
            var ResponseAbsoluteUri = AbsoluteUri("voyager/api/identity/profiles?q=memberIdentity&memberIdentity=" + Urn);
            // A null response or missing Data gives null instead of throwing.
            ReturnValue = (await GetJsonAsync<DataPageResponseJson<GetPublicIdentifierResponseJson>>(ResponseAbsoluteUri.Uri, Token))?.Data?.PublicIdentifier;
        }

        return ReturnValue;
    }

    public async Task<string?> GetCurrentUserUrnAsync(CancellationToken Token = default)
    {
        var ResponseAbsoluteUri = AbsoluteUri("voyager/api/voyagerIdentityDashProfiles?q=memberIdentity&memberIdentity=me");
        var Response = await GetJsonAsync<DataPageResponseJson<DynamicJson>>(ResponseAbsoluteUri.Uri, Token);
        // Keeps the text after the last '(' in the entityUrn, so "a(b" gives "b" and an id without
        // '(' is returned whole.
        var ReturnValue = Response?.Data?.DynamicJsonId?.Split('(').LastOrDefault();
        return ReturnValue;
    }

    public async Task<ContactJson?> GetCurrentUserAsync(CancellationToken Token = default)
    {
        var Urn = await GetCurrentUserUrnAsync(Token);
        var PublicIdentifier = await GetPublicIdentifierAsync(Urn, Token);
        return await GetAsync(PublicIdentifier, Token);
    }
}
