/*
 * Generic endpoint for one JSON record type. It derives its URIs and response nodes from the item
 * node that a subclass supplies. A get sends a GET with an id query parameter. A page request is
 * POSTed as JSON to the search URI. Listing streams items from the subclass's page walker. Each
 * request goes through the shared ApiClient together with the name of its response node.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.TimeSolv;

public abstract class Endpoint<TJson> : Endpoint
{    
    protected abstract String ItemResponseNode();

    protected abstract String PageResponseNode();

    public abstract ConcurrentPageWalker<TJson> GetPageWalker(
        PageRequest? Request = null,
        Boolean?     ThrowOnException = null);

    /// <summary>
    /// Every fragment method defaults to the item node, so a subclass that overrides only the two
    /// node methods gets matching URIs.
    /// </summary>
    protected virtual String DefaultUriFragment() => 
        ItemResponseNode();

    protected virtual String DeleteUriFragment() =>
        DefaultUriFragment();

    protected virtual String GetUriFragment() =>
        DefaultUriFragment();

    /// <summary>
    /// For the node "Invoice", the id parameter is "InvoiceId".
    /// </summary>
    protected virtual String GetUriParameter() =>
        DefaultUriFragment() + "Id";

    /// <summary>
    /// The id is appended as given, without URL encoding: for Invoice id 42 the query is
    /// "?InvoiceId=42".
    /// </summary>
    protected virtual String GetUri(String Id) =>
        EndpointUri(GetUriFragment()) + "?" + GetUriParameter() + "=" + Id;

    protected virtual String AddUriFragment() =>
        DefaultUriFragment();

    protected virtual String PutUriFragment() =>
        DefaultUriFragment();

    /// <summary>
    /// The search fragment adds "s", so "Invoice" becomes "Invoices".
    /// </summary>
    protected virtual String SearchUriFragment() =>
        DefaultUriFragment() + "s";

    protected virtual String SearchUri() =>
        EndpointUri(SearchUriFragment());

    /// <summary>
    /// Joins the shard host name, the base path, a slash and the fragment into an https URI.
    /// </summary>
    protected String EndpointUri(String Fragment) =>
        $"https://{ApiClient.Shard.HostName}{BaseUriFragment()}/{Fragment}";

    public virtual Task<TJson?> GetAsync(
        String        Id,
        Boolean?      ThrowOnException = null,
        CancellationToken Token = default) =>
        ApiClient.SendAsync<TJson>(
            ApiClient.DefaultBuilder.HttpGet().Uri(GetUri(Id)),
            ItemResponseNode(),
            ThrowOnException,
            Token);

    /// <summary>
    /// POSTs the page request as the JSON body to the search URI and reads the array from the page
    /// node.
    /// </summary>
    public virtual Task<ImmutableArray<TJson>?> PageAsync(
        PageRequest   Request,
        Boolean?      ThrowOnException = null,
        CancellationToken Token = default) =>
        ApiClient.SendAsync<ImmutableArray<TJson>?>(
            ApiClient.DefaultBuilder.HttpPost().Uri(SearchUri()).JsonContent(Request),
            PageResponseNode(),
            ThrowOnException,
            Token);

    /// <summary>
    /// Items are pulled page by page as the caller enumerates, and the token applies to that
    /// enumeration.
    /// </summary>
    public virtual IAsyncEnumerable<TJson> ListAsync(
        PageRequest? Request = null,
        Boolean?     ThrowOnException = null,
        CancellationToken Token = default) =>
        GetPageWalker(Request, ThrowOnException).AsItems(Token);
}
