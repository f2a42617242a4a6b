/*
 * Streams the segments of every list held in ListApiCache. Each cached list maps to its own
 * ListAllAsync segment stream, keyed by the list Id. MergeAsync then combines these per-list
 * streams into one sequence, using AgentConcurrency.WebRequests as the concurrency setting.
 */
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading;
using System.Text.Json;
using System.Runtime;
using Framework;
using Framework.Connectivity;
using UniversalMigrator.Connectivity.MailChimp;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.MailChimp.Agents;

public class ListSegmentApiQuery : ApiQuery<global::MailChimp.Net.Models.ListSegment>
{
    public required ListApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<global::MailChimp.Net.Models.ListSegment> GetValuesAsync(ApiClient ApiClient, global::MailChimp.Net.Models.ApiInfo User, CancellationToken Token)
    {
        return Cache
            .Select(x => ApiClient.ListSegments.ListAllAsync(x.Id, Token))
            .MergeAsync(() => AgentConcurrency.WebRequests);
    }
}
