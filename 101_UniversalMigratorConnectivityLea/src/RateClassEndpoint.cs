/*
 * Lists rate classes from the accounting API, filtered by the deleted flag, and returns the
 * deserialized array or null.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class RateClassEndpoint : Endpoint, IRateClassEndpoint
{
    public async Task<ImmutableArray<RateClassJson>?> GetAsync(bool Deleted, CancellationToken Token = default)
    {
        // The flag is written in lowercase, giving ?deleted=true or ?deleted=false.
        var Arg = Deleted ? "true" : "false";
        var QueryString = AccountingUri("/RateClasses?deleted=" + Arg);
        return await GetJsonAsync<ImmutableArray<RateClassJson>?>(QueryString, Token);
    }
}
