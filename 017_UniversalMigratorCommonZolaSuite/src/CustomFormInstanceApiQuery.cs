/*
 * Fetches custom form field value containers for every matter in MatterSummaryApiCache, one
 * CustomFormInstance request per MatterId, passing AgentConcurrency.WebRequests to ConvertAsync,
 * and yields only useful results.
 */
using System.Threading;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Agents;
using System.Collections.Immutable;
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Common.ZolaSuite.Agents
{
    public class CustomFormInstanceApiQuery : ApiQuery<ImmutableArray<CustomFormCustomFieldValueContainerJson>?>
    {
        public required MatterSummaryApiCache Cache { protected get; init; }

        protected override IAsyncEnumerable<ImmutableArray<CustomFormCustomFieldValueContainerJson>?> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
            => Cache.Values
                .ToAsyncEnumerable()
                .ConvertAsync(x =>
                    ApiClient.CustomFormInstance.GetAllAsync(x.MatterId, Token),
                    () => AgentConcurrency.WebRequests)
                .Where(x => x is {} && x.Value.Any());
    }
}
