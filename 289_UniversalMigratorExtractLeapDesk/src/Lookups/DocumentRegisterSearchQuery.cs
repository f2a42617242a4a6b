/*
 * Streams every document register entry from one unfiltered list call to the API, yielding each
 * returned entry in order.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

class DocumentRegisterSearchQuery : ApiQuery<DocumentRegisterSearchJson> {

    protected override async IAsyncEnumerable<DocumentRegisterSearchJson> GetValuesAsync(
            IApiClient ApiClient, CancellationToken Token) {

        // The full list is awaited before the first entry is yielded.
        var Values = await ApiClient.DocumentRegister.ListAsync(Token).DefaultAwait();

        foreach (var Value in Values.EmptyIfNull()) {
            yield return Value;
        }
    }
}
