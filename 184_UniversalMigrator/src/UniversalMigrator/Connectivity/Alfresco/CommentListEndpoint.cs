/*
 * Lists the comments attached to one node through the paged ListEndpoint machinery, sending the
 * base class's empty default includes plus the caller's filter arguments.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Alfresco;

public class CommentListEndpoint : ListEndpoint<CommentJson>
{
    /// <summary>
    /// Required at initialization and placed into the request path, so each instance serves exactly
    /// one node.
    /// </summary>
    public required string NodeId { get; init; }

    protected override Task<ImmutableArray<CommentJson>?> FilterInternalAsync(ArgRequest Input, CancellationToken Token)
    {
        var AbsoluteUri = ApiClient.Shard!.ApiHost.AbsoluteUri(
            $"/resources/historical/alfresco-access/-default-/public/verity/versions/1/nodes/{NodeId}/comments", [GetIncludes(), Input]);

        return GetListAsync<CommentJson>(ApiClient.DefaultSender!, AbsoluteUri, Token);
    }
}
