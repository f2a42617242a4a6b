/*
 * Lists the directory's groups through the shared API client and feeds them, one at a time, into
 * the generic ApiQuery pipeline.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using Microsoft.Graph.Models;
using UniversalMigrator.Connectivity.Graph;

using System.Linq;
using Microsoft.Graph;

namespace UniversalMigrator.Extract.Graph.Agents {
    internal class GroupApiQuery : ApiQuery<Group> {

        protected override async IAsyncEnumerable<Group> GetValuesAsync(
            ApiClient ApiClient, DirectoryObject User, CancellationToken Token) {
            // The whole group list is fetched and buffered before the first group is yielded, so
            // callers receive nothing until the listing completes.
            foreach (Group Value in await ApiClient.Client.Groups.ListAsync(Token).ToListAsync(Token).DefaultAwait())
                yield return Value;
        }
    }
}
