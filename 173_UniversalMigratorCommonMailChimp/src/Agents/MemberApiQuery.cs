/*
 * Gathers members by opening one ListAllAsync member stream for each list Id in ListApiCache.
 * MergeAsync combines these streams, with its concurrency setting taken from
 * AgentConcurrency.WebRequests. The list cache is therefore a required input before any members
 * can be listed.
 */
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading;
using System.Runtime;
using Framework;
using Framework.Connectivity;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MailChimp;

namespace UniversalMigrator.Common.MailChimp.Agents;

public class MemberApiQuery : ApiQuery<global::MailChimp.Net.Models.Member>
{
    public required ListApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<global::MailChimp.Net.Models.Member> GetValuesAsync(ApiClient ApiClient, global::MailChimp.Net.Models.ApiInfo User, CancellationToken Token)
    {
        return Cache
            .Select(x => ApiClient.Members.ListAllAsync(x.Id, Token))
            .MergeAsync(() => AgentConcurrency.WebRequests);
    }
}
