/*
 * Yields the current firm as the only value of a string-keyed query and exposes it through a cache
 * holding the first result or default.
 */
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Common.ZenleVik.Agents;

public class FirmApiQuery : ApiQuery<string, FirmJson>
{
    protected override async IAsyncEnumerable<FirmJson> GetValuesAsync(ApiClient ApiClient,
        [EnumeratorCancellation] CancellationToken Token)
    {
        // A null firm yields nothing; failures throw instead of being swallowed.
        if (await ApiClient.Firm.GetCurrentFirmAsync(ThrowOnException: true, Token) is { } Firm)
        {
            yield return Firm;
        }
    }
}

public class FirmApiCache : AsyncValue<FirmJson>.FirstOrDefault<FirmApiQuery>;
