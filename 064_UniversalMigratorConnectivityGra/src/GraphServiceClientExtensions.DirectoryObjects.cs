/*
 * Extension methods that turn paged Microsoft Graph collection requests for users, groups,
 * memberships and service principals into async streams. Each method requests the first page
 * through InvokeAsync, yields that page's items, then reissues the request against the page's
 * OdataNextLink via WithUrl until no link remains. Pages are fetched lazily: the next request goes
 * out only when the caller enumerates past the current page, so stopping early saves the remaining
 * calls. The two transitive membership methods read directory-object collections and keep only
 * entries whose OData type names a user.
 */
namespace UniversalMigrator.Connectivity.Graph;

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Graph;
using Microsoft.Graph.Groups;
using Microsoft.Graph.Groups.Item;
using Microsoft.Graph.Models;
using Microsoft.Graph.Models.ODataErrors;
using Microsoft.Graph.ServicePrincipals;
using Microsoft.Graph.Users;
using Microsoft.Graph.Users.Item;

public static partial class GraphServiceClientExtensions
{
    /// <summary>
    /// Streams every user page by page; with three pages, three requests are made and the third
    /// page's missing next link ends the loop.
    /// </summary>
    public static async IAsyncEnumerable<User> GetAllAsync(this UsersRequestBuilder me, CancellationToken cancellationToken)
    {
        // The lambda runs the request with the token t that InvokeAsync supplies, so every page
        // request goes through InvokeAsync.
        var objects = await InvokeAsync(t => me.GetAsync(cancellationToken: t), cancellationToken).DefaultAwait();
        foreach (var @object in (objects?.Value).EmptyIfNull())
        {
            yield return @object;
        }

        // The loop ends when the latest page is null or its next link is null or blank.
        for (var next = objects?.OdataNextLink; next is not null && next.IsNotBlank(); next = objects?.OdataNextLink)
        {
            // WithUrl swaps in the full next link, which already carries the original query;
            // overwriting objects makes the loop condition read this new page's link.
            objects = await InvokeAsync(t => me.WithUrl(next).GetAsync(cancellationToken: t), cancellationToken).DefaultAwait();
            foreach (var @object in (objects?.Value).EmptyIfNull())
            {
                yield return @object;
            }
        }
    }

    /// <summary>
    /// Streams the group's transitive members, members of nested groups included, skipping entries
    /// of any other OData type.
    /// </summary>
    public static async IAsyncEnumerable<User> GetRecursiveAsync(this GroupItemRequestBuilder me, CancellationToken cancellationToken)
    {
        var objects = await InvokeAsync(t => me.TransitiveMembers.GetAsync(cancellationToken: t), cancellationToken);
        foreach (var @object in (objects?.Value).EmptyIfNull())
        {
            if (@object.OdataType == "#microsoft.graph.user")
            {
                // The cast holds because Graph deserializes each entry into the derived type its
                // OData type names.
                yield return (User)@object;
            }
        }

        // Unlike the GetAllAsync loops, this condition relies on IsNotBlank alone to stop on a
        // null link.
        for (var next = objects?.OdataNextLink; next.IsNotBlank(); next = objects?.OdataNextLink)
        {
            objects = await InvokeAsync(t => me.TransitiveMembers.WithUrl(next).GetAsync(cancellationToken: t), cancellationToken);
            foreach (var @object in (objects?.Value).EmptyIfNull())
            {
                if (@object.OdataType == "#microsoft.graph.user")
                {
                    yield return (User)@object;
                }
            }
        }
    }

    /// <summary>
    /// Pages through the user's transitive memberOf collection and yields only entries whose OData
    /// type is user.
    /// </summary>
    public static async IAsyncEnumerable<User> GetRecursiveAsync(this UserItemRequestBuilder me, CancellationToken cancellationToken)
    {
        var objects = await InvokeAsync(t => me.TransitiveMemberOf.GetAsync(cancellationToken: t), cancellationToken);
        foreach (var @object in (objects?.Value).EmptyIfNull())
        {
            if (@object.OdataType == "#microsoft.graph.user")
            {
                yield return (User)@object;
            }
        }

        for (var next = objects?.OdataNextLink; next.IsNotBlank(); next = objects?.OdataNextLink)
        {
            objects = await InvokeAsync(t => me.TransitiveMemberOf.WithUrl(next).GetAsync(cancellationToken: t), cancellationToken);
            foreach (var @object in (objects?.Value).EmptyIfNull())
            {
                if (@object.OdataType == "#microsoft.graph.user")
                {
                    yield return (User)@object;
                }
            }
        }
    }

    /// <summary>
    /// Same paging as the users version, applied to the groups collection.
    /// </summary>
    public static async IAsyncEnumerable<Group> GetAllAsync(this GroupsRequestBuilder me, CancellationToken cancellationToken)
    {
        var objects = await InvokeAsync(t => me.GetAsync(cancellationToken: t), cancellationToken).DefaultAwait();
        foreach (var @object in (objects?.Value).EmptyIfNull())
        {
            yield return @object;
        }

        for (var next = objects?.OdataNextLink; next is not null && next.IsNotBlank(); next = objects?.OdataNextLink)
        {
            objects = await InvokeAsync(t => me.WithUrl(next).GetAsync(cancellationToken: t), cancellationToken).DefaultAwait();
            foreach (var @object in (objects?.Value).EmptyIfNull())
            {
                yield return @object;
            }
        }
    }

    /// <summary>
    /// The builder targets a memberOf collection already narrowed to groups, so its pages are
    /// yielded without a type check.
    /// </summary>
    public static async IAsyncEnumerable<Group> GetRecursiveAsync(this Microsoft.Graph.Users.Item.MemberOf.GraphGroup.GraphGroupRequestBuilder me, CancellationToken cancellationToken)
    {
        var objects = await InvokeAsync(t => me.GetAsync(cancellationToken: t), cancellationToken);
        foreach (var @object in (objects?.Value).EmptyIfNull())
        {
            yield return @object;
        }

        for (var next = objects?.OdataNextLink; next.IsNotBlank(); next = objects?.OdataNextLink)
        {
            objects = await InvokeAsync(t => me.WithUrl(next).GetAsync(cancellationToken: t), cancellationToken);
            foreach (var @object in (objects?.Value).EmptyIfNull())
            {
                yield return @object;
            }
        }
    }

    /// <summary>
    /// Same first-page-then-next-link loop over service principals, with the caller's token given
    /// to InvokeAsync for each page.
    /// </summary>
    public static async IAsyncEnumerable<ServicePrincipal> GetAllAsync(this ServicePrincipalsRequestBuilder me, CancellationToken cancellationToken)
    {
        var objects = await InvokeAsync(t => me.GetAsync(cancellationToken: t), cancellationToken);
        foreach (var @object in (objects?.Value).EmptyIfNull())
        {
            yield return @object;
        }

        for (var next = objects?.OdataNextLink; next.IsNotBlank(); next = objects?.OdataNextLink)
        {
            objects = await InvokeAsync(t => me.WithUrl(next).GetAsync(cancellationToken: t), cancellationToken);
            foreach (var @object in (objects?.Value).EmptyIfNull())
            {
                yield return @object;
            }
        }
    }
}
