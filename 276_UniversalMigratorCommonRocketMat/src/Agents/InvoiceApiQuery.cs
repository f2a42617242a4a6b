/*
 * Streams invoices by handing the API client's invoice query and the cancellation token to the
 * base class's GetValuesAsync overload.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Connectivity.RocketMatter;

namespace UniversalMigrator.Common.RocketMatter.Agents;

public class InvoiceApiQuery : ApiQuery<InvoiceJson>
{
    protected override IAsyncEnumerable<InvoiceJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
    {
        return GetValuesAsync(ApiClient.Invoice.GetQuery(), Token);
    }
}
