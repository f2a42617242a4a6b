/*
 * Turns paged Microsoft Graph collection endpoints (list items, drive children, drives of sites,
 * groups and users, sub-sites, group sites and followed sites) into lazy async streams. Each
 * method asks for pages of up to 500 entries with a RetryOperationRequestOption attached, yields
 * every entry of a page, and then follows the response's OdataNextLink until a page comes back
 * without one. Later pages are fetched either by building a new request builder of the same kind
 * on the link URL with the original RequestAdapter, or through WithUrl. The site listings wrap
 * each request in InvokeAsync. A page is only requested once the consumer has taken every entry of
 * the page before it, and the cancellation token reaches each request.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Microsoft.Graph.Sites.Delta;
using Microsoft.Graph.Sites.Item.Lists.Item.Items;
using Microsoft.Graph.Sites.Item.Lists.Item.Items.Item.DriveItem;
using Microsoft.Kiota.Abstractions;

namespace UniversalMigrator.Connectivity.Graph;

public static partial class GraphServiceClientExtensions
{
    /// <summary>
    /// Yields every item of a list, one page of up to 500 per request, following next links until
    /// the last page.
    /// </summary>
    public static async IAsyncEnumerable<ListItem> GetListAllItems(this IListItemsRequestBuilder This,
        [EnumeratorCancellation] CancellationToken Token = default)
    {
        // Declared outside the loop because the do-while condition reads the page that was just
        // fetched.
        ListItemCollectionResponse? Response;
        do
        {
            // The configuration lambda is static, so it captures nothing. The same page size and
            // retry option are set on every page request.
            Response = await This.GetAsync((static Configuration =>
            {
                Configuration.QueryParameters.Top = 500;
                Configuration.Options.Add(new RetryOperationRequestOption());
            }), Token);

            // When the sequence is null, the empty fallback gives a page with no items, and the
            // loop goes straight to the next-link check.
            foreach (var Item in Response.AsEnumerable() ?? [])
                yield return Item;

            // Rebinds This to a builder over the absolute next-page URL so that the next GetAsync
            // continues from there. The loop then stops on the first page whose link is blank.
            if (Response!.OdataNextLink.NotBlank())
                This = new ListItemsRequestBuilder(Response.OdataNextLink, This.RequestAdapter);
        } while (Response!.OdataNextLink.NotBlank());
    }

    /// <summary>
    /// Streams the children of one drive item, page by page, with the same page size and retry
    /// setup as the list-item listing.
    /// </summary>
    public static async IAsyncEnumerable<DriveItem> GetDriveItemAllChildren(
        this IDriveItemRequestBuilder This,
        [EnumeratorCancellation] CancellationToken Token = default)
    {
        // The last response fetched decides whether the loop runs again.
        DriveItemCollectionResponse? Response;
        do
        {
            Response = await This.Children.GetAsync((static Configuration =>
            {
                Configuration.QueryParameters.Top = 500;
                Configuration.Options.Add(new RetryOperationRequestOption());
            }), Token);

            foreach (var Item in Response.AsEnumerable() ?? [])
                yield return Item;

            if (Response!.OdataNextLink.NotBlank())
                This = new DriveItemRequestBuilder(Response.OdataNextLink, This.RequestAdapter);
        } while (Response!.OdataNextLink.NotBlank());
    }

    /// <summary>
    /// Site-scoped drive listing. The overloads for groups and users differ only in the builder
    /// type that is rebuilt from the next link.
    /// </summary>
    public static async IAsyncEnumerable<Drive> GetDriveAllItems(
        this Microsoft.Graph.Sites.Item.Drives.DrivesRequestBuilder This,
        [EnumeratorCancellation] CancellationToken Token = default)
    {
        DriveCollectionResponse? Response;
        do
        {
            // The page size of 500 caps each request, not the total: the loop keeps fetching until
            // the next link is blank.
            Response = await This.GetAsync(static Configuration =>
            {
                Configuration.QueryParameters.Top = 500;
                Configuration.Options.Add(new RetryOperationRequestOption());
            }, Token);

            foreach (var Item in Response.AsEnumerable() ?? [])
                yield return Item;

            if (Response!.OdataNextLink.NotBlank())
                This = new Microsoft.Graph.Sites.Item.Drives.DrivesRequestBuilder(Response.OdataNextLink,
                    This.RequestAdapter);
        } while (Response!.OdataNextLink.NotBlank());
    }

    /// <summary>
    /// Group-scoped drive listing. It pages the same way as the site-scoped overload.
    /// </summary>
    public static async IAsyncEnumerable<Drive> GetDriveAllItems(
        this Microsoft.Graph.Groups.Item.Drives.DrivesRequestBuilder This,
        [EnumeratorCancellation] CancellationToken Token = default)
    {
        DriveCollectionResponse? Response;
        do
        {
            Response = await This.GetAsync(static Configuration =>
            {
                Configuration.QueryParameters.Top = 500;
                Configuration.Options.Add(new RetryOperationRequestOption());
            }, Token);

            foreach (var Item in Response.AsEnumerable() ?? [])
                yield return Item;

            if (Response!.OdataNextLink.NotBlank())
                This = new Microsoft.Graph.Groups.Item.Drives.DrivesRequestBuilder(Response.OdataNextLink,
                    This.RequestAdapter);
        } while (Response!.OdataNextLink.NotBlank());
    }

    /// <summary>
    /// Lists the children of a drive root. Instead of rebuilding the builder, it follows next links
    /// with Children.WithUrl.
    /// </summary>
    public static async IAsyncEnumerable<DriveItem> GetDriveAllItems(
        this Microsoft.Graph.Sites.Item.Drives.Item.Root.RootRequestBuilder This,
        [EnumeratorCancellation] CancellationToken Token = default)
    {
        var Response = await This.Children.GetAsync(static Configuration =>
        {
            Configuration.QueryParameters.Top = 500;
            Configuration.Options.Add(new RetryOperationRequestOption());
        }, Token);

        // The loop runs only while a page with a non-null Value came back. A null response or a
        // null Value ends the stream with no exception.
        while (Response?.Value.AsEnumerable() != null)
        {
            // Checked between pages, so a cancellation that arrives after the consumer has taken a
            // page ends the stream quietly instead of throwing.
            if (Token.IsCancellationRequested)
                yield break;

            foreach (var Item in Response.Value ?? [])
                yield return Item;

            // WithUrl points the children request at the next-page URL. The page size and retry
            // option are set again on it.
            if (Response.OdataNextLink.NotBlank())
                Response = await This.Children.WithUrl(Response.OdataNextLink!).GetAsync(
                        static Configuration =>
                        {
                            Configuration.QueryParameters.Top = 500;
                            Configuration.Options.Add(new RetryOperationRequestOption());
                        }, cancellationToken: Token);
            else
                break;
        }
    }

    /// <summary>
    /// User-scoped drive listing, with the same paging loop as the site and group overloads.
    /// </summary>
    public static async IAsyncEnumerable<Drive> GetDriveAllItems(
        this Microsoft.Graph.Users.Item.Drives.DrivesRequestBuilder This,
        [EnumeratorCancellation] CancellationToken Token = default)
    {
        DriveCollectionResponse? Response;
        do
        {
            Response = await This.GetAsync(static Configuration =>
            {
                Configuration.QueryParameters.Top = 500;
                Configuration.Options.Add(new RetryOperationRequestOption());
            }, Token);

            foreach (var Item in Response.AsEnumerable() ?? [])
                yield return Item;

            if (Response!.OdataNextLink.NotBlank())
                This = new Microsoft.Graph.Users.Item.Drives.DrivesRequestBuilder(Response.OdataNextLink,
                    This.RequestAdapter);
        } while (Response!.OdataNextLink.NotBlank());
    }

    /// <summary>
    /// Streams the sub-sites of a site. It handles the first page apart from the loop, and each
    /// later page comes from a builder created on the previous page's next link.
    /// </summary>
    public static async IAsyncEnumerable<Site> GetSiteAllItems(
        this Microsoft.Graph.Sites.Item.Sites.SitesRequestBuilder This,
        [EnumeratorCancellation] CancellationToken Token = default)
    {
        // InvokeAsync receives the outer token and hands it back to the lambda, which forwards it
        // to GetAsync.
        var Response = await InvokeAsync(async Token => await This.GetAsync(static Configuration =>
        {
            Configuration.QueryParameters.Top = 500;
            Configuration.Options.Add(new RetryOperationRequestOption());
        }, Token), Token).DefaultAwait();

        // A null response or a null Value yields nothing. The while condition below then sees no
        // link, and the stream ends.
        foreach (var Item in Response?.Value ?? [])
        {
            yield return Item;
        }

        // Comparing with true is needed because the null-conditional gives a nullable bool. A null
        // response counts as "no more pages".
        while (Response?.OdataNextLink.IsNotBlank() == true)
        {
            // Copied into a local because Response is reassigned by the same statement whose
            // lambda needs the link. The lambda must read the previous page's link, not the result
            // being assigned.
            var Next = Response.OdataNextLink;

            Response = await InvokeAsync(
                async Token => await new Microsoft.Graph.Sites.Item.Sites.SitesRequestBuilder(Next, This.RequestAdapter)
                    .GetAsync(static Configuration =>
                    {
                        Configuration.QueryParameters.Top = 500;
                        Configuration.Options.Add(new RetryOperationRequestOption());
                    }, Token), Token).DefaultAwait();

            foreach (var Item in Response?.Value ?? [])
            {
                yield return Item;
            }
        }
    }

    /// <summary>
    /// Streams the sites linked to a group, with the same first-page-then-loop structure as the
    /// sub-site listing.
    /// </summary>
    public static async IAsyncEnumerable<Site> GetSiteAllItems(
        this Microsoft.Graph.Groups.Item.Sites.SitesRequestBuilder This,
        [EnumeratorCancellation] CancellationToken Token = default)
    {
        var Response = await InvokeAsync(async Token => await This.GetAsync(static Configuration =>
        {
            Configuration.QueryParameters.Top = 500;
            Configuration.Options.Add(new RetryOperationRequestOption());
        }, Token), Token).DefaultAwait();

        foreach (var Item in Response?.Value ?? [])
        {
            yield return Item;
        }

        while (Response?.OdataNextLink.IsNotBlank() == true)
        {
            // Holds the previous page's link for the lambda while Response is being replaced.
            var Next = Response.OdataNextLink;

            Response = await InvokeAsync(
                async Token => await new Microsoft.Graph.Groups.Item.Sites.SitesRequestBuilder(Next, This.RequestAdapter)
                    .GetAsync(static Configuration =>
                    {
                        Configuration.QueryParameters.Top = 500;
                        Configuration.Options.Add(new RetryOperationRequestOption());
                    }, Token), Token).DefaultAwait();

            foreach (var Item in Response?.Value ?? [])
            {
                yield return Item;
            }
        }
    }

    /// <summary>
    /// Streams the sites a user follows, paged through the followed-sites builder in the same way.
    /// </summary>
    public static async IAsyncEnumerable<Site> GetSiteAllItems(
        this Microsoft.Graph.Users.Item.FollowedSites.FollowedSitesRequestBuilder This,
        [EnumeratorCancellation] CancellationToken Token = default)
    {
        var Response = await InvokeAsync(async Token => await This.GetAsync(static Configuration =>
        {
            Configuration.QueryParameters.Top = 500;
            Configuration.Options.Add(new RetryOperationRequestOption());
        }, Token), Token).DefaultAwait();

        foreach (var Item in Response?.Value ?? [])
        {
            yield return Item;
        }

        while (Response?.OdataNextLink.IsNotBlank() == true)
        {
            var Next = Response.OdataNextLink;

            // A fresh builder is made for each next link. It reuses the original RequestAdapter so
            // that later pages go through the same adapter.
            Response = await InvokeAsync(
                async Token =>
                    await new Microsoft.Graph.Users.Item.FollowedSites.FollowedSitesRequestBuilder(Next,
                            This.RequestAdapter)
                        .GetAsync(static Configuration =>
                        {
                            Configuration.QueryParameters.Top = 500;
                            Configuration.Options.Add(new RetryOperationRequestOption());
                        }, Token), Token).DefaultAwait();

            foreach (var Item in Response?.Value ?? [])
            {
                yield return Item;
            }
        }
    }
}
