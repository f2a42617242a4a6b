/*
 * Fetches the contacts assigned to one rate class from the accounting API and returns them
 * alongside the requested id.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class RateClassAssignedToContactEndpoint : Endpoint, IRateClassAssignedToContactEndpoint
{
    public async Task<RateClassAssignedToContactResponseJson> GetAsync(string RateClassId,
        CancellationToken Token = default)
    {
        // The id is appended to the path exactly as passed.
        var QueryString = AccountingUri("/RateClasses/" + RateClassId);
        // The nullable array type lets an absent or null JSON body pass through as a null list
        // instead of throwing.
        var Output = await GetJsonAsync<ImmutableArray<RateClassAssignedToContactJson>?>(QueryString, Token);


        return new()
        {
            RateClassId = RateClassId,
            RateClassAssignedToContacts = Output
        };
    }
}
