/*
 * Three async iterators stream items from paged Microsoft Graph collections: a user's followed
 * sites, a group's user members, and all sites. Each one fetches the first page through
 * InvokeAsync, yields its items, then follows OdataNextLink from page to page until no link
 * remains. Pages are fetched lazily, only as the caller keeps enumerating.
 */
using Microsoft.Graph;
using Microsoft.Graph.Groups.Item.Members.GraphUser;
using Microsoft.Graph.Models;
using Microsoft.Graph.Models.ODataErrors;
using Microsoft.Graph.Sites;
using Microsoft.Graph.Sites.GetAllSites;
using Microsoft.Graph.Users.Item.FollowedSites;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.Graph;

public static partial class GraphServiceClientExtensions
{
    /// <summary>
    /// The EnumeratorCancellation attribute lets a token given to WithCancellation on the returned
    /// sequence flow into this token, which each InvokeAsync call then passes on to the Graph
    /// request.
    /// </summary>
    internal static async IAsyncEnumerable<Site> IterateAsync(this FollowedSitesRequestBuilder followedSites, [EnumeratorCancellation] CancellationToken token = default)
    {
        var response = await InvokeAsync(t => followedSites.GetAsync(cancellationToken: t), token).DefaultAwait();
        // A null response or a null Value yields nothing for this page.
        foreach (var item in response?.Value.EmptyIfNull() ?? [])
            yield return item;

        while(true)
        {
            string? next = response?.OdataNextLink;
            // Paging ends when the next link is null or IsNotBlank rejects it. A null response
            // also ends it, because the null-conditional read then gives null.
            if (next is null || !next.IsNotBlank())
                yield break;

            // WithUrl reuses the builder but sends the request to the server-supplied next link.
            response = await InvokeAsync(t => followedSites.WithUrl(next).GetAsync(cancellationToken: t), token).DefaultAwait();
            foreach (var item in response?.Value.EmptyIfNull() ?? [])
                yield return item;
        }
    }

    internal static async IAsyncEnumerable<User> IterateAsync(this GraphUserRequestBuilder members, [EnumeratorCancellation] CancellationToken token = default)
    {
        var response = await InvokeAsync(t => members.GetAsync(cancellationToken: t), token).DefaultAwait();
        foreach (var item in response?.Value.EmptyIfNull() ?? [])
            yield return item;

        while (true)
        {
            string? next = response?.OdataNextLink;
            if (next is null || !next.IsNotBlank())
                yield break;

            response = await InvokeAsync(t => members.WithUrl(next).GetAsync(cancellationToken: t), token).DefaultAwait();
            foreach (var item in response?.Value.EmptyIfNull() ?? [])
                yield return item;
        }
    }

    internal static async IAsyncEnumerable<Site> IterateAsync(this SitesRequestBuilder sites, [EnumeratorCancellation] CancellationToken token = default)
    {
        // This overload reads pages from the GetAllSites endpoint rather than from the plain sites
        // collection.
        GetAllSitesGetResponse? response = await InvokeAsync(t => sites.GetAllSites.GetAsGetAllSitesGetResponseAsync(cancellationToken: t), token).DefaultAwait();
        foreach (var item in response?.Value.EmptyIfNull() ?? [])
            yield return item;

        while(true)
        {
            string? next = response?.OdataNextLink;
            if (next is null || !next.IsNotBlank())
                yield break;

            response = await InvokeAsync(t => sites.GetAllSites.WithUrl(next).GetAsGetAllSitesGetResponseAsync(cancellationToken: t), token).DefaultAwait();
            foreach (var item in response?.Value.EmptyIfNull() ?? [])
                yield return item;
        }
    }
}
