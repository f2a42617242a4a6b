/*
 * Base for queries that stream MailChimp API records: the parameterless override takes the default
 * client and user from the injected ApiClients and hands both to the subclass's three-argument
 * GetValuesAsync.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading;
using System.Runtime;
using Framework;
using Framework.Connectivity;
using UniversalMigrator.Connectivity.MailChimp;

namespace UniversalMigrator.Common.MailChimp.Agents;

public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected abstract IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, global::MailChimp.Net.Models.ApiInfo User, CancellationToken Token);

    protected override IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
    {
        IAsyncEnumerable<TJson> ret = AsyncEnumerable.Empty<TJson>();

        // If either the default client or the default user is missing, no API call is made and the
        // query yields an empty sequence.
        if (ApiClients.DefaultClient is ApiClient ApiClient && ApiClients.DefaultUser is global::MailChimp.Net.Models.ApiInfo User)
        {
            ret = GetValuesAsync(ApiClient, User, Token);
        }


        return ret;
    }
}
