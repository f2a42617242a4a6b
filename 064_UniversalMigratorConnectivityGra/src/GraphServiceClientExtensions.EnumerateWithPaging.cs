/*
 * Turns three Microsoft Graph list requests (a user's group memberships, a drive item's children
 * and its versions) into async streams that follow server paging. Each method sends the first GET
 * through InvokeAsync with the caller's token and yields that page's items. It then keeps
 * requesting the page's OdataNextLink until the link is null or blank. Pages are fetched only as
 * the consumer advances, so stopping early skips later requests.
 */
using Microsoft.Graph.Drives.Item.Items.Item.Children;
using Microsoft.Graph.Drives.Item.Items.Item.Versions;
using Microsoft.Graph.Models;
using Microsoft.Graph.Users.Item.MemberOf.GraphGroup;

namespace UniversalMigrator.Connectivity.Graph;

public static partial class GraphServiceClientExtensions
{
    /// <summary>
    /// Extension block: This is the receiving request builder.
    /// </summary>
    extension(GraphGroupRequestBuilder This)
    {
        public async IAsyncEnumerable<Group> EnumerateGroupWithPaging(CancellationToken token)
        {
            // The first request uses the builder as configured, and the lambda runs with the
            // cancellation token that InvokeAsync hands it.
            var page = await InvokeAsync(
                (cancellation) => This.GetAsync(cancellationToken: cancellation),
                token).DefaultAwait();
            // A null page yields nothing here and leaves next null below, which ends the stream.
            foreach (var item in (page?.Value).EmptyIfNull())
            {
                yield return item;
            }

            while (true)
            {
                var next = page?.OdataNextLink;
                // Example: a page with two items and a next link yields both, then fetches that
                // link; a page with no link stops after its items.
                if (next is null || !next.IsNotBlank())
                {
                    break;
                }

                page = await InvokeAsync(
                    (cancellation) => This
                        .WithUrl(next)
                        .GetAsync(cancellationToken: cancellation),
                    token).DefaultAwait();
                foreach (var item in (page?.Value).EmptyIfNull())
                {
                    yield return item;
                }
            }
        }
    }

    extension (ChildrenRequestBuilder This)
    {
        // Same paging as the group enumeration, over a drive item's children.
        public async IAsyncEnumerable<DriveItem> EnumerateDriveItemWithPaging(CancellationToken token)
        {
            var page = await InvokeAsync(
                (cancellation) => This.GetAsync(cancellationToken: cancellation),
                token).DefaultAwait();
            foreach (var item in (page?.Value).EmptyIfNull())
            {
                yield return item;
            }

            while (true)
            {
                var next = page?.OdataNextLink;
                if (next is null || !next.IsNotBlank())
                {
                    break;
                }

                page = await InvokeAsync(
                    (cancellation) => This
                        .WithUrl(next)
                        .GetAsync(cancellationToken: cancellation),
                    token).DefaultAwait();
                foreach (var item in (page?.Value).EmptyIfNull())
                {
                    yield return item;
                }
            }
        }
    }

    extension (VersionsRequestBuilder This)
    {
        // Same paging again, over a drive item's versions.
        public async IAsyncEnumerable<DriveItemVersion> EnumerateDriveItemVersionWithPaging(CancellationToken token)
        {
            var page = await InvokeAsync(
                (cancellation) => This.GetAsync(cancellationToken: cancellation),
                token).DefaultAwait();
            foreach (var item in (page?.Value).EmptyIfNull())
            {
                yield return item;
            }

            while (true)
            {
                var next = page?.OdataNextLink;
                if (next is null || !next.IsNotBlank())
                {
                    break;
                }

                page = await InvokeAsync(
                    (cancellation) => This
                        .WithUrl(next)
                        .GetAsync(cancellationToken: cancellation),
                    token).DefaultAwait();
                foreach (var item in (page?.Value).EmptyIfNull())
                {
                    yield return item;
                }
            }
        }
    }
}
