/*
 * Streams values for a query-backed cache by passing the fetch to a subclass that runs it against
 * one API client and one directory user. The parameterless GetValuesAsync override reads the
 * default client and default user from the required ApiClients results. It forwards both to the
 * abstract overload and re-yields each item as it arrives. When either default is null, the
 * sequence ends without yielding anything and the abstract overload is never called, so subclasses
 * receive non-null arguments from this path.
 */
using System.Linq.Expressions;
using UniversalMigrator.Inject.Graph;
using UniversalMigrator.Inject.Graph.Agents;
using UniversalMigrator.Inject.Graph.Endpoints;
using UniversalMigrator.Globalization;
using UniversalMigrator.Client;
using UniversalMigrator.Storage;
using UniversalMigrator.Resources;
using UniversalMigrator.Engine.Interactive;
using UniversalMigrator.Engine.Interactive.Inject.Agents;
using UniversalMigrator.Engine.Repositories;
using UniversalMigrator.Engine.Workloads;
using Microsoft.Graph.Sites.Item.Drives;
using Microsoft.Graph.Sites.Item.Drives.Item.Bundles;
using System.Collections.Immutable;
using System.Linq.Expressions;
using Microsoft.Graph.Models;
using Microsoft.Graph;
using Microsoft.Graph.Sites;
using Microsoft.Graph.Sites.Item.Drives;
using Microsoft.Graph.Sites.Item.Drives.Item.Bundles;
using Microsoft.Graph.Users;
using UniversalMigrator.Inject.Graph;
using UniversalMigrator.Inject.Graph.Agents;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Inject.Graph.Agents.IDR.Clients;
using UniversalMigrator.Inject.Graph.Agents.IDR.Communications;
using UniversalMigrator.Inject.Graph.Agents.IDR.Communications.Calls;
using UniversalMigrator.Inject.Graph.Endpoints;
using UniversalMigrator.Data.Models;
using Microsoft.EntityFrameworkCore.Migrations;
using UniversalMigrator.Globalization;
using UniversalMigrator.Resources;
using UniversalMigrator.Client;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Engine.Data;
using UniversalMigrator.Engine.Interactive;
using UniversalMigrator.Engine.Interactive.Inject;
using UniversalMigrator.Engine.Interactive.Inject.Agents;
using UniversalMigrator.Engine.Interactive.Scan.Agents;
using UniversalMigrator.Engine.Repositories;
using UniversalMigrator.Engine.Workloads;
using UniversalMigrator.Common.Graph;
using UniversalMigrator.Common.Graph.Agents;
using UniversalMigrator.Common.Graph.Utilities;
using System.Linq.Expressions;
using Microsoft.Graph.Models;
using Microsoft.Graph;
using Microsoft.Graph.Users;
namespace UniversalMigrator.Inject.Graph.Agents;

/// <summary>
/// Base class for API query-based caches. Converts an API query into a cache.
/// </summary>
internal abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
    /// <summary>
    /// Set once at initialization and readable only by this class and its subclasses; it supplies
    /// the default client and user that the parameterless GetValuesAsync uses.
    /// </summary>
    public required ApiClientInfoResults ApiClients { protected get; init; }

    /// <summary>
    /// Subclasses implement the actual API fetch here, and the base override passes its
    /// cancellation token through unchanged.
    /// </summary>
    protected abstract IAsyncEnumerable<TJson> GetValuesAsync(Connectivity.Graph.ApiClient ApiClient, DirectoryObject User, CancellationToken Token);

    protected override async IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
    {
        var defaultClient = ApiClients.DefaultClient;
        // The client is checked first, so DefaultUser is not read at all when there is no default
        // client.
        if (defaultClient is not null)
        {
            var defaultUser = ApiClients.DefaultUser;
            if (defaultUser is not null)
            {
                await foreach (var item in GetValuesAsync(defaultClient, defaultUser, Token))
                {
                    yield return item;
                }
            }
        }
    }
}
