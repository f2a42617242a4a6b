/*
 * Supplies the lists for the default client by returning the lazy ListAllAsync stream.
 * ListApiCache is filled from it, and the segment and member queries depend on that cache in turn.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading;
using System.Runtime;
using Framework;
using Framework.Connectivity;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MailChimp;

namespace UniversalMigrator.Common.MailChimp.Agents;

public class ListApiQuery : ApiQuery<global::MailChimp.Net.Models.List>
{
    protected override IAsyncEnumerable<global::MailChimp.Net.Models.List> GetValuesAsync(ApiClient ApiClient, global::MailChimp.Net.Models.ApiInfo User, CancellationToken Token)
    {
        return ApiClient.Lists.ListAllAsync(Token);
    }
}
