/*
 * Collects intake form field values for every matter in MatterSummaryApiCache, making one request
 * per MatterId through ConvertAsync with AgentConcurrency.WebRequests, and flattens the responses
 * into one stream.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents
{
    public class IntakeFormInstanceApiQuery : ApiQuery<IntakeFormCustomFieldValueContainerJson>
    {
        public required MatterSummaryApiCache Cache { protected get; init; }

        protected override IAsyncEnumerable<IntakeFormCustomFieldValueContainerJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
            => Cache.Values
                .ToAsyncEnumerable()
                .ConvertAsync(x =>
                    ApiClient.IntakeFormCustomFieldValues.GetAllAsync(x.MatterId, Token),
                    () => AgentConcurrency.WebRequests)
                .SelectMany(x => x.EmptyIfNull().ToAsyncEnumerable());
    }
}
