/*
 * Wraps the API's activity-code resource. Listing uses the base endpoint's paged enumeration,
 * inserting posts one record and returns the server's id string, and adding runs that insert and
 * then fetches by id to return the stored record.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Galnonix;

public class ActivityCodeEndpoint
        : Endpoint<ActivityCodeJson>
{
    protected override  IAsyncEnumerable<ActivityCodeJson>  ListInternalAsync(CancellationToken Token)
        =>  ListAsync<ActivityCodeJson>("/dynamic/API/V1/activitycodes", Token);

    public Task<string>                 InsertAsync(ActivityCodeJson Data, CancellationToken Token = default)
        =>  PostJsonAsync<string>("/dynamic/API/V1/activitycodes", Data, Token);

    /// <summary>
    /// Yields default when the insert returns a blank id.
    /// </summary>
    public Task<ActivityCodeJson>       AddAsync(ActivityCodeJson Data, CancellationToken Token = default)
        =>  InsertThenGetAsync(Data,
                               InsertAsync,
                               GetAsync,
                               Token);

    public Task<ActivityCodeJson>       GetAsync(string Id, CancellationToken Token = default)
        =>  GetJsonAsync<ActivityCodeJson>($"/dynamic/API/V1/activitycodes/{Id}", Token);

}
