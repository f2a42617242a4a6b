/*
 * Wraps the firm practice-area resource, a single SystemEndpoints/firmPracticeAreas.aspx address
 * that every operation here reaches with a different HTTP verb: GET to list, POST to create, PUT
 * to update and DELETE to remove. Listing merges the firm's own areas with the default ones, while
 * lookup by name searches only the firm's own list. Find-or-create chains these calls: a full list
 * fetch, a POST only on a miss, and then a second full fetch to pick up the new record, so a
 * missing area costs three requests.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public class PracticeAreaEndpoint : Endpoint, IListEndpoint<PracticeAreaJson>
{
    public async IAsyncEnumerable<PracticeAreaJson> ListAsync([EnumeratorCancellation] CancellationToken Token)
    {
        PracticeAreaListJson? list_response = await ListResponseAsync(Token);

        // Firm areas come first, then the defaults; a missing list on either side adds nothing, so
        // a response with neither list yields an empty sequence.
        List<PracticeAreaJson>? list = list_response.PracticeAreas.EmptyIfNull()
            .Concat(list_response.DefaultFirmPracticeAreas.EmptyIfNull()).ToList();

        foreach (PracticeAreaJson item in list)
            yield return item;
    }

    public async Task<PracticeAreaListJson> ListResponseAsync(CancellationToken Token = default)
    {
        var uri = AbsoluteUri(@"SystemEndpoints/firmPracticeAreas.aspx");

        // A null body is replaced with an empty response so that callers can read its lists
        // without checking for null.
        return await ApiClient.GetUriAsync<PracticeAreaListJson>(uri, Token)
               ??
               new PracticeAreaListJson();
    }

    public Task<PracticeAreaJson> FindOrCreateAsync(string PracticeAreaName, long? FromTemplateId = default)
    {
        PracticeAreaCreateRedordaTroemJson request = new()
        {
            PracticeAreaName = PracticeAreaName,
            TemplateId = FromTemplateId
        };

        return PracticeAreas_FindOrCreate(request);
    }

    public async Task<PracticeAreaJson?> PracticeaAreas_Find(string PracticeAreaName)
    {
        PracticeAreaListJson list_response = await ListResponseAsync();

        // Uses an exact Equals comparison on the name and returns only the first match; default
        // firm areas are not searched, so a default-only name is treated as missing.
        return list_response.PracticeAreas.EmptyIfNull()
            .Where(x => x.PracticeAreaName.AsText().Equals(PracticeAreaName))
            .FirstOrDefault();
    }

    public async Task<PracticeAreaJson?> PracticeAreas_FindOrCreate(PracticeAreaCreateRedordaTroemJson Request)
    {
        PracticeAreaJson? ret = await PracticeaAreas_Find(Request.PracticeAreaName);

        // If creation reports false the result stays null, and it is also null when creation
        // reports true but the second fetch finds no exact name match.
        if (ret == null)
            if (await PracticeAreas_Create_Internal(Request))
                ret = await PracticeaAreas_Find(Request.PracticeAreaName);

        return ret;
    }

    internal Task<bool> PracticeAreas_Create_Internal(PracticeAreaCreateRedordaTroemJson Request)
    {
        // The create body takes an array, so the single request is wrapped as a one-element
        // NewPracticeAreas list.
        PracticeAreaCreateRequestJson request = new()
        {
            NewPracticeAreas = new[]
            {
                Request
            }.ToImmutableArray()
        };

        return CreateAsync(request);
    }

    public Task<bool> CreateAsync(PracticeAreaCreateRequestJson Request)
    {
        var uri = AbsoluteUri(@"SystemEndpoints/firmPracticeAreas.aspx");

        return ApiClient.GetJsonAsync<bool>(HttpMethod.Post, uri,
            Request
        );
    }

    public Task<bool> PracticeAreas_Update(PracticeAreaJson Request)
    {
        var uri = AbsoluteUri(@"SystemEndpoints/firmPracticeAreas.aspx");

        return ApiClient.GetJsonAsync<bool>(HttpMethod.Put, uri,
            Request
        );
    }

    public async Task<bool> DeleteAsync(long? PracticeAreaId)
    {
        var ret = false;

        // A null id returns false without any request; otherwise a stub holding only the id is
        // passed to the object overload.
        if (PracticeAreaId != null)
        {
            long value = PracticeAreaId!.Value;

            PracticeAreaJson request_item = new()
            {
                PracticeAreaId = value
            };

            ret = await DeleteAsync(request_item);
        }

        return ret;
    }

    public async Task<bool> DeleteAsync(PracticeAreaJson Request)
    {
        var ret = false;

        // A null object also returns false without contacting the server.
        if (Request != null)
        {
            var uri = AbsoluteUri(@"SystemEndpoints/firmPracticeAreas.aspx");

            // Deletion uses DELETE with a body carrying only the id.
            ret = await ApiClient.GetJsonAsync<bool>(HttpMethod.Delete, uri, Request);
        }

        return ret;
    }
}
