/*
 * Base for API endpoints that holds the ApiClient and builds requests from its authenticated
 * builder. Each response body is read as a string and deserialized with ApiClientSerializer.
 * Single-entry and list envelopes are unwrapped, and an Error found in an envelope is thrown
 * through ApiExceptions.Create before any data is returned.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public abstract class Endpoint : DisplayClass
{
    public required ApiClient ApiClient { get; init; }

    [StackTraceHidden]
    protected static void ThrowApiException(ErrorJson? Error)
    {
        if (Error is not null)
        {
            ErrorJson NotNullError = Error;
            throw ApiExceptions.Create(NotNullError);
        }
    }

    protected async Task<T> AcceptJsonAsync<T>(
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
        IHttpRequestMessageBuilder Message,
        CancellationToken Token)
    {
        using HttpResponseMessage Response = await Sender
            .SendAsync(Message, Token)
            .DefaultAwait();

        // The using disposes Response when this method exits, so the body must be read by this
        // awaited call before the method returns.
        return await AcceptJsonAsync<T>(Response, Token).DefaultAwait();
    }

    protected async Task<T> AcceptJsonAsync<T>(
        HttpResponseMessage Response,
        CancellationToken Token)
    {
        string Content = await Response.Content
            .ReadAsStringAsync(Token)
            .DefaultAwait();

        // The HTTP status code is not inspected here, so error bodies are deserialized as T like
        // any other. Error handling rests on the Error field that callers check.
        T Instance = ApiClientSerializer.Instance
            .Deserialize<T>(Content);

        return Instance;
    }

    protected async Task<T?> GetEntryAsync<T>(
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
        string Url,
        CancellationToken Token)
    {
        // Stays default when the body deserializes to null.
        T? Instance = default;
        IHttpRequestMessageBuilder Message = ApiClient.AuthenticatedBuilder
            .HttpGet()
            .Uri(Url);

        EntryResponseJson<T>? Response = await AcceptJsonAsync<EntryResponseJson<T>>(Sender, Message, Token).DefaultAwait();
        // Throwing before Entry is read means an envelope that carries an Error never returns
        // data.
        ThrowApiException(Response?.Error);

        if (Response is EntryResponseJson<T> NotNullResponse)
        {
            Instance = NotNullResponse.Entry;
        }

        return Instance;
    }

    protected Task<ImmutableArray<T>?> GetListAsync<T>(
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
        string Url,
        CancellationToken Token)
    {
        IHttpRequestMessageBuilder Message = ApiClient.AuthenticatedBuilder
            .HttpGet()
            .Uri(Url);

        // Returns the task unawaited, so this overload needs no async state machine.
        Task<ImmutableArray<T>?> Result = GetListAsync<T>(Sender, Message, Token);
        return Result;
    }

    protected async Task<ImmutableArray<T>?> GetListAsync<T>(
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
        IHttpRequestMessageBuilder Message,
        CancellationToken Token)
    {
        ImmutableArray<T>? ret = null;

        ListResponseJson<T>? Response = await AcceptJsonAsync<ListResponseJson<T>>(Sender, Message, Token).DefaultAwait();
        ThrowApiException(Response?.Error);

        List<T> Items = [];
        // HasItems tells a missing entries array (null result) apart from one that is present but
        // yields nothing (empty array). For example, entries [{Entry: a}, {Entry: null}] give [a],
        // and no Entries gives null.
        bool HasItems = false;
        ImmutableArray<EntryResponseJson<T>>? Entries = Response?.List?.Entries;
        if (Entries is ImmutableArray<EntryResponseJson<T>> NotNullEntries)
        {
            HasItems = true;
            foreach (EntryResponseJson<T> Item in NotNullEntries)
            {
                T? ItemEntry = Item.Entry;
                if (ItemEntry is not null)
                {
                    Items.Add(ItemEntry);
                }
            }
        }

        if (HasItems)
        {
            ret = Items.ToImmutableArray();
        }

        return ret;
    }
}

public abstract class Endpoint<TJson> : Endpoint
{ }
