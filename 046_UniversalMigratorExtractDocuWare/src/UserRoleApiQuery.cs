/*
 * Fetches user roles by making one UserRole request for each user in the UserApiCache and merging
 * those sequences into one stream.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.DocuWare.Caching;
using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Extract.DocuWare;

public class UserRoleApiQuery : ApiQuery<UserRoleJson>
{
    public required UserApiCache Cache
    {
        protected get;
        init;
    }

    protected override IAsyncEnumerable<UserRoleJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
    {
        // The limit goes in as a delegate, so MergeAsync reads AgentConcurrency.WebRequests
        // itself. User and Token are not used here.
        return Cache
            .Select(x => ApiClient.UserRole(x.Id).ToAsyncEnumerable(CancellationToken.None))
            .MergeAsync(
                () => AgentConcurrency.WebRequests,
                null);
    }
}
