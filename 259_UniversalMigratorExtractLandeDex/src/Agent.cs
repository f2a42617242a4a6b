using System.Collections.Generic;
using System.Linq;
using Framework;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LandeDex.Agents;
using UniversalMigrator.Connectivity.LandeDex;
using UniversalMigrator.Storage;
using System.Linq.Expressions;
using System.Text.Json;
using UniversalMigrator.Common.LandeDex.Caching;
using UniversalMigrator.Extract.LandeDex.Agents;

namespace UniversalMigrator.Extract.LandeDex.Agents
{
    /// <summary>
    /// Queries API endpoints for parsing into the data model. May run in parallel with other queries.
    /// </summary>
    internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> 
            where TOptions : class
    {
        /// <inheritdoc/>
        protected abstract IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext, 
                AgentContext Context);

        /// <summary>
        /// The user's API clients.
        /// </summary>
        public required ApiClientInfoResults ApiClients {protected get; init;}

        /// <inheritdoc/>
        protected override int? Maximum_Concurrent_Items()
        {
            // The number of items converted at once is capped by the shared web request limit, so
            // every agent that inherits this class draws on the same limit. Raising it makes more
            // simultaneous calls against the web service.
            return AgentConcurrency.WebRequests;
        }
        
        /// <summary>
        /// the Complete website URL to view a resource in a web browser.
        /// </summary>
        /// <returns>the URL.</returns>
        protected string GetViewUrl(object Input)
        {
            // An empty string, not null, is the result when there is no default client, so callers
            // always get a string back.
            string result = "";
            ApiClient? client = ApiClients.DefaultClient;

            if (client != null)
            {
                result = client.GetViewUrl(Input);
            }

            return result;
        }    
    
        /// <inheritdoc/>
        protected sealed override IAsyncEnumerable<object> ConvertItemAsync(TData Input, 
                QueryExtractorInputContext InputContext)
        {
            // If the default client or the default user is missing, the result is an empty
            // sequence and the item produces no output records. This happens silently, without an
            // exception or a log entry.
            IAsyncEnumerable<object> result = AsyncEnumerable.Empty<object>();
            ApiClient? client = ApiClients.DefaultClient;

            if (client != null)
            {
                UserJson? user = ApiClients.DefaultUser;

                if (user != null)
                {
                    // The client and user are captured here, once per item, and passed down
                    // through the context, so each conversion sees one consistent pair.
                    AgentContext context = new AgentContext { ApiClient = client, User = user };
                    result = ConvertItemAsync(Input, InputContext, context);
                }
            }

            return result;
        }

        /// <summary>
        /// Serializes the input.
        /// </summary>
        /// <typeparam name="T">Input type.</typeparam>
        /// <param name="Content">Input serializable JSON object.</param>
        /// <returns>The serialized content.</returns>
        protected static string Serialize<T>(T Content)
        {
            // All agents share one serializer instance, which keeps the JSON output format the
            // same across every record type.
            return ApiClientSerializer.Instance.Serialize(Content);
        }

        /// <summary>
        /// Get a consistently formatted prefixed ID.
        /// </summary>
        /// <returns>the prefixed ID.</returns>
        protected static string GetBinderId(long? Id)
        {
            // Every ID helper below sends an empty prefix to Frame.PrefixId. The formatting
            // therefore rests entirely on Frame.PrefixId, so IDs from different helpers are not
            // kept distinct by these methods.
            return Frame.PrefixId("", Id);
        }

        /// <summary>
        /// Get a consistently formatted prefixed ID.
        /// </summary>
        /// <returns>the prefixed ID.</returns>
        protected static string GetBinderCategoryId(long? Id)
        {
            return Frame.PrefixId("", Id);
        }

        /// <summary>
        /// Get a consistently formatted prefixed ID.
        /// </summary>
        /// <returns>the prefixed ID.</returns>
        protected static string GetBinderNodeId(long? Id)
        {
            return Frame.PrefixId("", Id);
        }

        /// <summary>
        /// Get a consistently formatted prefixed ID.
        /// </summary>
        /// <returns>the prefixed ID.</returns>
        protected static string GetBinderTypeId(long? Id)
        {
            return Frame.PrefixId("", Id);
        }

        /// <summary>
        /// Get a consistently formatted prefixed ID.
        /// </summary>
        /// <returns>the prefixed ID.</returns>
        protected static string GetClientId(long? Id)
        {
            return Frame.PrefixId("", Id);
        }

        /// <summary>
        /// Get a consistently formatted prefixed ID.
        /// </summary>
        /// <returns>the prefixed ID.</returns>
        protected static string GetClientCustomFieldDefinitionId(string ColumnName)
        {
            // The column name is upper-cased with invariant culture, so names that differ only in
            // letter case map to the same ID. A null column name passes through to PrefixId as
            // null.
            return Frame.PrefixId("", ColumnName?.ToUpperInvariant());
        }

        /// <summary>
        /// Get a consistently formatted prefixed ID.
        /// </summary>
        /// <returns>the prefixed ID.</returns>
        protected static string GetClientTypeId(long? Id)
        {
            return Frame.PrefixId("", Id);
        }

        /// <summary>
        /// Get a consistently formatted prefixed ID.
        /// </summary>
        /// <returns>the prefixed ID.</returns>
        protected static string GetClientEmailAddressId(long? Id)
        {
            return Frame.PrefixId("", Id);
        }

        /// <summary>
        /// Get a consistently formatted prefixed ID.
        /// </summary>
        /// <returns>the prefixed ID.</returns>
        protected static string GetNoteId(long? Id)
        {
            return Frame.PrefixId("", Id);
        }

        /// <summary>
        /// Get a consistently formatted prefixed ID.
        /// </summary>
        /// <returns>the prefixed ID.</returns>
        protected static string GetDocumentFileId(long? Id)
        {
            return Frame.PrefixId("", Id);
        }

        /// <summary>
        /// Get a consistently formatted prefixed ID.
        /// </summary>
        /// <returns>the prefixed ID.</returns>
        protected static string GetDocumentCategoryId(long? Id)
        {
            return Frame.PrefixId("", Id);
        }

        /// <summary>
        /// Get a consistently formatted prefixed ID.
        /// </summary>
        /// <returns>the prefixed ID.</returns>
        protected static string GetResourceId(long? Id)
        {
            return Frame.PrefixId("", Id);
        }

        /// <summary>
        /// Get the full folder path of the specified binder node ID. Uses the specified cached data to resolve the path.
        /// </summary>
        /// <param name="Id">The binder node ID to get the folder path for.</param>
        /// <param name="Cache">The cached data to use for resolving the folder path.</param>
        /// <returns>The full folder path of the specified binder node ID.</returns>
        protected static string GetFolderPath(long? Id, BinderNodeApiCache Cache)
        {
            // Nodes are added at the front while walking from the child up to its parents, so the
            // list ends up ordered root first. For example, node 7 with parent 3, whose parent is
            // 1, gives the names of 1, 3 and 7 in that order.
            LinkedList<BinderNodeJson> hierarchy = new LinkedList<BinderNodeJson>();
            HashSet<long> visited = new HashSet<long>();
            long? current = Id;

            // The walk stops on a null ID, on an ID of zero or below (treated as having no
            // parent), or when an ID has already been visited. The visited check stops a cycle in
            // the parent links from looping forever.
            while (current is { } id && id is > 0 && visited.Add(id))
            {
                // If a node is missing from the cache, the walk stops and keeps only the part
                // below the gap. A path that cannot be fully resolved comes out shorter instead of
                // throwing.
                if (Cache.ById.TryGetValue(id) is not { } node)
                {
                    break;
                }

                hierarchy.AddFirst(node);
                current = node.ParentNodeId;
            }

            // An unresolvable or non-positive ID leaves the list empty, and the empty list of
            // names is still joined.
            return FolderNames.JoinFolderName(hierarchy.Select(x => x.NodeName));
        }
    }
}
