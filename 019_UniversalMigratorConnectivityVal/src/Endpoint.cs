using System.Collections.Immutable;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using IHttpRequestMessageSender = System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage>;

namespace UniversalMigrator.Connectivity.Valravik;

public abstract class Endpoint : DisplayClass
{
    /// <summary>
    /// Supplies the shard host, the authenticated builder and the senders used by every request
    /// below.
    /// </summary>
    public required ApiClient ApiClient { get; init; }

    public Task<PayloadResponseJson<T>> GetPayloadPageAsync<T>(IHttpRequestMessageSender Sender, IHttpRequestMessageBuilder Message, CancellationToken Token = default)
        => GetJsonAsync<PayloadResponseJson<T>>(Sender, Message, Token);

    protected Task<ContinuationResponseJson<T>> GetContinuationPageAsync<T>(IHttpRequestMessageSender Sender, string RelativeUri, string Continuation, CancellationToken Token)
    {
        // For RelativeUri "/items" and Continuation "abc", the path becomes
        // "/items/continuation/abc" on the shard host.
        var AbsUri = AbsoluteUri(RelativeUri + "/continuation/" + Continuation);
        return GetJsonAsync<ContinuationResponseJson<T>>(Sender, AbsUri, Token);
    }

    /// <summary>
    /// Adapts a page-number fetch to the walker by widening its Page and PageSize to long, and a
    /// null response yields null Values.
    /// </summary>
    protected ConcurrentPageWalker<string, T> GetPageWalker<T>(
        Func<long, long, CancellationToken, Task<PayloadResponseJson<T>>> GetPageAsync,
        int? StartPage, int? PageSize)
        => new ConcurrentPageWalker<string, T> {
            StartPage = StartPage,
            PageSize = PageSize,
            GetPageAsync = async x => new()
            {
                Values = (await GetPageAsync((long)x.Page, (long)x.PageSize, x.Token).DefaultAwait())?.Payload,
            },
        };

    /// <summary>
    /// Each page's ContinuationToken becomes the walker's Next cursor, and a null response yields
    /// both Next and Values as null.
    /// </summary>
    protected LinearCursorWalker<string, T> GetPageWalker<T>(Func<string, CancellationToken, Task<ContinuationResponseJson<T>?>> GetPageAsync)
        => new LinearCursorWalker<string, T>
        {
            GetPageAsync = async x =>
            {
                var Response = await GetPageAsync(x.Page, x.Token).DefaultAwait();
                return new()
                {
                    Next = Response?.ContinuationToken,
                    Values = Response?.Results,
                };
            },
        };

    /// <summary>
    /// No separator is inserted, so RelativeUri must begin with "/" to form a valid path.
    /// </summary>
    protected string AbsoluteUri(String RelativeUri) => "https://" + ApiClient.Shard.ApiHost + RelativeUri;

    protected async Task<T?> GetItemAsync<T>(IHttpRequestMessageSender Sender, string Id, String AbsoluteUri, CancellationToken Token)
    {
        T? Info = default;
        // A blank Id returns default without sending any request.
        if (Id.IsNotBlank())
        {
            Info = await GetJsonAsync<T>(Sender, AbsoluteUri, Token).DefaultAwait();
            // The requested Id overwrites whatever Id the body carried, and the round trip through
            // object is needed because T is only known as generic.
            if (Info is IdRecord<string> Info1) Info = (T)(object)(Info1 with { Id = Id });
            // Skipping null here keeps a 404 result as default rather than passing it to
            // Customize.
            if (Info is not null) Info = Customize(Info);
        }
        return Info;
    }

    /// <summary>
    /// This is an identity hook by default, and the array overload is not virtual but calls it once
    /// per element.
    /// </summary>
    protected virtual T? Customize<T>(T Input) => Input;
    protected ImmutableArray<T> Customize<T>(ImmutableArray<T> Input) => Input.Select(Customize).ToImmutableArray();

    protected async Task<ImmutableArray<T>?> GetListAsync<T>(IHttpRequestMessageSender Sender, String AbsoluteUri, CancellationToken Token)
    {
        // A 404 or a JSON null both become an empty array, so Customize and the caller get an
        // array instead of null.
        ImmutableArray<T> Json = await GetJsonAsync<ImmutableArray<T>?>(Sender, AbsoluteUri, Token).DefaultAwait() ?? ImmutableArray<T>.Empty;
        Json = Customize(Json);
        return Json;
    }

    protected async IAsyncEnumerable<T> GetListAsyncEnumerable<T>(IHttpRequestMessageSender Sender, String AbsoluteUri, CancellationToken Token)
    {
        ImmutableArray<T>? InfoArray = await GetListAsync<T>(Sender, AbsoluteUri, Token).DefaultAwait();
        if (InfoArray is not null)
            foreach (var Info in InfoArray.Value) yield return Info;
    }

    protected Task<T> GetJsonAsync<T>(IHttpRequestMessageSender Sender, String AbsoluteUri, CancellationToken Token)
        => GetJsonAsync<T>(Sender, AbsoluteUri, HttpMethod.Get, Token);

    protected Task<T> GetJsonAsync<T>(IHttpRequestMessageSender Sender, String AbsoluteUri, HttpMethod Method, CancellationToken Token)
    {
        // Starting from ApiClient's authenticated builder puts the client's authentication on the
        // request, with only the method and URI set here.
        var Message = ApiClient.AuthenticatedBuilder.HttpMethod(Method)
            .Uri(AbsoluteUri);
        return GetJsonAsync<T>(Sender, Message, Token);
    }

    protected virtual IHttpRequestMessageSender GetDefaultSender() => ApiClient.DefaultSender;

    protected async Task<T> GetJsonAsync<T>(IHttpRequestMessageSender Sender, IHttpRequestMessageBuilder Message, CancellationToken Token)
    {
        // The public Get and List paths pass null, so this is where an override of
        // GetDefaultSender takes effect.
        Sender ??= GetDefaultSender();
        var Response = await Sender.SendAsync(Message, Token).DefaultAwait();
        // A missing resource gives default, as a blank Id does, so a lookup of a removed item can
        // fall back; the body is read and parsed only for a success status code, other statuses throw.
        if (Response.StatusCode == HttpStatusCode.NotFound) return default!;
        Response.EnsureSuccessStatusCode();

        var ResponseString = await Response.Content.ReadAsStringAsync(Token).DefaultAwait();
        // The null-forgiving operator lets a JSON "null" body come back as default without a
        // warning.
        return ConfiguredJsonSerializers.Default.Deserialize<T>(ResponseString)!;
    }
}

public abstract class Endpoint<TGet, TList> : Endpoint, IEndpointGet<TGet>, IEndpointList<TList>
{
    protected virtual String ListUriFragment() => "";
    /// <summary>
    /// With list fragment "/activity-codes" and Id "42", the get path is "/activity-codes/42".
    /// </summary>
    protected virtual String GetUriFragment(string Id) => ListUriFragment() + "/" + Id;

    public Task<TGet?> GetAsync(string Id) => GetAsync(Id, default);
    public virtual Task<TGet?> GetAsync(string Id, CancellationToken Token)
    {
        var AbsUri = AbsoluteUri(GetUriFragment(Id));
        // Passing a null sender routes the request through GetDefaultSender.
        return GetItemAsync<TGet>(null, Id, AbsUri, Token);
    }
    public IAsyncEnumerable<TList> ListAsync() => ListAsync(default);
    public virtual IAsyncEnumerable<TList> ListAsync(CancellationToken Token)
    {
        var AbsUri = AbsoluteUri(ListUriFragment());
        return GetListAsyncEnumerable<TList>(null, AbsUri, Token);
    }
}

public abstract class GetEndpoint<TGet> : Endpoint, IEndpointGet<TGet>
{
    /// <summary>
    /// If this is not overridden, GetAsync requests the bare host root.
    /// </summary>
    protected virtual String GetUriFragment(string Id) => "";

    public Task<TGet?> GetAsync(string Id) => GetAsync(Id, default);
    public virtual Task<TGet?> GetAsync(string Id, CancellationToken Token)
    {
        var AbsUri = AbsoluteUri(GetUriFragment(Id));
        return GetItemAsync<TGet>(null, Id, AbsUri, Token);
    }
}

public abstract class ListEndpoint<TList> : Endpoint, IEndpointList<TList>
{
    protected virtual String ListUriFragment() => "";

    public IAsyncEnumerable<TList> ListAsync() => ListAsync(default);
    public virtual IAsyncEnumerable<TList> ListAsync(CancellationToken Token)
    {
        var AbsUri = AbsoluteUri(ListUriFragment());
        return GetListAsyncEnumerable<TList>(null, AbsUri, Token);
    }
}

public abstract class MiniDirectoryEntryEndpoint<TJson> : Endpoint<TJson, TJson> where TJson : JsonRecord<string>
{
    /// <summary>
    /// The name serves as the list path, for example "appointment-types" gives "/appointment-types"
    /// for listing and "/appointment-types/{Id}" for one item.
    /// </summary>
    protected abstract string GetName();
    protected override string ListUriFragment() => "/" + GetName();
}

public class ActivityCodeEndpoint : MiniDirectoryEntryEndpoint<ActivityCodeJson> { protected override string GetName() => "activity-codes"; }
public class AppointmentStatusEndpoint : MiniDirectoryEntryEndpoint<AppointmentStatusJson> { protected override string GetName() => "appointment-statuses"; }
public class AppointmentTypeEndpoint : MiniDirectoryEntryEndpoint<AppointmentTypeJson> { protected override string GetName() => "appointment-types"; }

public class CalendarEntryGetEndpoint : GetEndpoint<CalendarEntryGetJson>
{
    public required String OrganizerEmail { get; init; }
    /// <summary>
    /// The path places the entry Id before the organizer, and OrganizerEmail must be set at
    /// construction because it is required.
    /// </summary>
    protected override string GetUriFragment(String Id) => "/get/calendar/" + Id + "/organizer/" + OrganizerEmail;
    /// <summary>
    /// Calendar lookups use QuickSender instead of ApiClient.DefaultSender.
    /// </summary>
    protected override IHttpRequestMessageSender GetDefaultSender() => ApiClient.QuickSender;
}
public class EventEntryGetEndpoint : GetEndpoint<CalendarEntryGetJson>
{
    public required String OrganizerEmail { get; init; }
    /// <summary>
    /// This matches the calendar endpoint except for the "/get/event/" prefix, and it parses into
    /// the same CalendarEntryGetJson type.
    /// </summary>
    protected override string GetUriFragment(String Id) => "/get/event/" + Id + "/organizer/" + OrganizerEmail;
    protected override IHttpRequestMessageSender GetDefaultSender() => ApiClient.QuickSender;
}
