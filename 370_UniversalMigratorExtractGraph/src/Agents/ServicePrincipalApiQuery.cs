/*
 * Streams each service principal returned by the default Graph client's listing, plugging into
 * ApiQuery's default-client selection.
 */
using Microsoft.Graph.Models;

using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Extract.Graph.Agents;

internal class ServicePrincipalApiQuery : ApiQuery<ServicePrincipal>
{
    protected override async IAsyncEnumerable<ServicePrincipal> GetValuesAsync(ApiClient ApiClient, DirectoryObject User, [EnumeratorCancellation] CancellationToken Token) {
        // ListAsync's results are gathered into a list before yielding, so the first item appears
        // only after the full listing has finished.
        foreach (ServicePrincipal UserServicePrincipal in (await (ApiClient.Client.ServicePrincipals.ListAsync(Token)).ToListAsync(Token).DefaultAwait())) {
            yield return UserServicePrincipal;
        }
    }
}
