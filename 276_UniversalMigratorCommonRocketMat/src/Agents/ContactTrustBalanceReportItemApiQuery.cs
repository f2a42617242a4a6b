/*
 * Streams contact trust balance report rows straight from the API report call, with no caching. It
 * passes null as the first argument and forwards the cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Common.RocketMatter.Agents;

public class ContactTrustBalanceReportItemApiQuery : ApiQuery<ContactTrustBalanceReportItem>
{
    protected override IAsyncEnumerable<ContactTrustBalanceReportItem> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
    {
        return ApiClient.Report.ContactTrustBalanceReportAsync(null, Token);
    }
}
