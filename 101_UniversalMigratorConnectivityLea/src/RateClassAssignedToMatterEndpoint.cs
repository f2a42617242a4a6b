/*
 * Fetches the matters assigned to one rate class from the accounting API and returns them
 * alongside the requested id.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class RateClassAssignedToMatterEndpoint : Endpoint, IRateClassAssignedToMatterEndpoint
{
    public async Task<RateClassAssignedToMatterResponseJson> GetAsync(string RateClassId,
        CancellationToken Token = default)
    {
        // The id is appended to the path exactly as passed.
        var QueryString = AccountingUri("/RateClasses/" + RateClassId);
        // The nullable array type lets an absent or null JSON body pass through as a null list.
        var Output = await GetJsonAsync<ImmutableArray<RateClassAssignedToMatterJson>?>(QueryString, Token);


        return new()
        {
            RateClassId = RateClassId,
            RateClassAssignedToMatters = Output
        };
    }
}
