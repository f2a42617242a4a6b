/*
 * Provides the request plumbing shared by the RocketMatter endpoints: a base that holds the API
 * client, a keyed contract for listing and selecting, and a generic implementation. That
 * implementation builds each URI by appending an item or page fragment to the endpoint fragment.
 * Every request is a POST through the client. Select goes through the item response and unwraps
 * its data.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public abstract class Endpoint : DisplayClass
{
    /// <summary>
    /// Must be set when the endpoint is created. Its getter is protected, so only endpoint
    /// subclasses can send calls through it.
    /// </summary>
    public required ApiClient ApiClient { protected get; init; }
}

/// <summary>
/// Base class for all endpoints that operate on items stored by IDs.
/// </summary>
public abstract class Endpoint<TKey, TData> : Endpoint
{
    public abstract IAsyncEnumerable<TData> ListAsync(bool? ThrowOnException = null, CancellationToken Token = default);
    public abstract Task<TData?> SelectAsync(TKey Id, bool? ThrowOnException = null, CancellationToken Token = default);
}

public abstract class Endpoint<TKey, TData, TItemResponseJson, TPageResponseJson>
    : Endpoint<TKey, TData>
    where TData : JsonBase<TKey>
    where TItemResponseJson : ItemResponseJson<TData>
    where TPageResponseJson : PageResponseJson<TData>
{
    protected abstract string EndpointFragment();
    protected abstract string ItemFragment();
    /// <summary>
    /// Can return null. PageResponseAsync then treats it as an empty string and posts to the
    /// endpoint fragment alone.
    /// </summary>
    protected abstract string? PageFragment();

    /// <summary>
    /// Virtual. By default the body is an object with a single Id property, posted to
    /// EndpointFragment() + ItemFragment().
    /// </summary>
    public virtual Task<TItemResponseJson?> ItemResponseAsync(TKey Id, bool? ThrowOnException = null, CancellationToken Token = default)
    {
        var Request = new
        {
            Id
        };
        return ItemResponseInternalAsync(ItemFragment(), Request, ThrowOnException, Token);
    }

    protected Task<TItemResponseJson?> ItemResponseInternalAsync(
        string ItemFragment,
        object? Content,
        bool? ThrowOnException = null,
        CancellationToken Token = default)
    {
        var URI = EndpointFragment() + ItemFragment;
        return ApiClient.SendResponseAsync<TItemResponseJson>(
            HttpMethod.Post,
            URI,
            Content,
            ThrowOnException,
            Token);
    }

    public Task<TPageResponseJson?> PageResponseAsync(
        object? Content,
        bool? ThrowOnException = null,
        CancellationToken Token = default)
    {
        var Fragment = PageFragment() ?? "";
        return PageResponseInternalAsync(Fragment, Content, ThrowOnException, Token);
    }

    private Task<TPageResponseJson?> PageResponseInternalAsync(
        string PageFragment,
        object? Content,
        bool? ThrowOnException = null,
        CancellationToken Token = default)
    {
        var URI = EndpointFragment() + PageFragment;
        return ApiClient.SendResponseAsync<TPageResponseJson>(
            HttpMethod.Post,
            URI,
            Content,
            ThrowOnException,
            Token);
    }

    public override async IAsyncEnumerable<TData> ListAsync(bool? ThrowOnException = null, CancellationToken Token = default)
    {
        // Holds the ids already yielded. An item whose id appeared on an earlier page is skipped.
        // A page that adds no new id ends the loop, so paging stops even if the server keeps
        // returning the same items.
        var Read = new HashSet<TKey>();
        string? Fragment = null;
        for (var Page = 0; ; Page++)
        {
            var Continue = false;
            if (Page > 0 && Fragment.IsNotBlank())
            {
                var Response = await PageResponseAsync(Fragment, ThrowOnException, Token);
                var Items = Response?.Data;
                if (Items.HasValue)
                {
                    foreach (var Item in Items.Value)
                    {
                        if (!Read.Add(Item.GetId())) continue;
                        Continue = true;
                        yield return Item;
                    }
                }
            }

            // Reached when no request was made on this pass, or the page brought no response, no
            // data, or only repeated ids.
            if (!Continue)
            {
                break;
            }
        }
    }

    public override async Task<TData?> SelectAsync(TKey Id, bool? ThrowOnException = null, CancellationToken Token = default)
    {
        // When the item response is null, the result is null instead of a dereference.
        var Response = await ItemResponseAsync(Id, ThrowOnException, Token);
        return Response?.Data;
    }
}
