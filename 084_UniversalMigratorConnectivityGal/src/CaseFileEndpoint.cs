/*
 * Reads and writes case files over the API. GetOrAddAsync runs a text search for the case-file
 * number and keeps only an exact match. It then either fetches that record by id or inserts the
 * data. Inserting goes through InsertAsync and then GetAsync, so the caller gets the server's
 * stored copy rather than its own input.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;
using System.Web;

namespace UniversalMigrator.Connectivity.Galnonix;

public class CaseFileEndpoint
        : Endpoint<CaseFileJson>
{
    protected override  IAsyncEnumerable<CaseFileJson>  ListInternalAsync(CancellationToken Token)
        =>  ListAsync<CaseFileJson>("/dynamic/API/V1/casefiles", Token);

    /// <summary>
    /// Returns the first draft case file that the search for the contact id yields, or null when
    /// the list is empty.
    /// </summary>
    public Task<CaseFileJson?>  GetNextDisplayNumberAsync(string ContactId, CancellationToken Token = default)
        =>  GetFirstAsync<CaseFileJson>("/dynamic/API/V1/casefiles?search=" + ContactId + "&classificationStatus=Draft&count=true", Token);

    public async
    Task<CaseFileJson?>
    GetOrAddAsync
    (
        CaseFileJson              Data,
        CancellationToken         Token = default
    )
    {
        var ret = default(CaseFileJson?);

        var searchRequest
            =   new CaseFileSearchRequest()
                {
                    Search  =   Data.CasefileNumber,
                };

        // Results are narrowed to entries whose CasefileNumber equals the given one, and the first
        // of them is taken; with no such entry the data is added as new.
        var workOrder
                    =   (await SearchAsync(searchRequest, Token))
                            .Where(x => x.CasefileNumber == Data.CasefileNumber)
                            .FirstOrDefault();

        if(workOrder != null)
        {
            ret =   await GetAsync(workOrder.Id, Token);
        }
        else
        {
            ret =   await AddAsync(Data, Token);
        }

        return  ret;
    }

    public Task<string>                 InsertAsync(CaseFileJson Data, CancellationToken Token = default)
        =>  PostJsonAsync<string>("/dynamic/API/V1/casefiles", Data, Token);

    public Task<CaseFileJson?>          AddAsync(CaseFileJson Data, CancellationToken Token = default)
        =>  InsertThenGetAsync(Data,
                               InsertAsync,
                               GetAsync,
                               Token);

    public Task<CaseFileJson?>          GetAsync(string Id, CancellationToken Token = default)
        =>  GetJsonAsync<CaseFileJson?>($"/dynamic/API/V1/casefiles/{Id}", Token);

    public Task<ImmutableArray<CaseFileJson>>   SearchAsync(CaseFileSearchRequest Data, CancellationToken Token = default)
    {
        // The search text is URL-encoded so spaces and symbols survive the query string, while
        // Count and IncludeDeleted go in as interpolation formats them.
        var     search  = HttpUtility.UrlEncode(Data.Search);
        var     url     = $"/dynamic/API/V1/casefiles?search={search}&count={Data.Count}&includeDeleted={Data.IncludeDeleted}";

        return  GetListAsync<CaseFileJson>(url, Token);
    }
}
