/*
 * Shared HTTP plumbing for API endpoint classes. Every JSON read turns a fragment into an absolute
 * URI on the client's web host, sends an authenticated, JSON-only request through the client's
 * default sender, and deserializes the body. Listing helpers build paging on top of that read.
 * Timeline entries follow a cursor until the server reports nothing remaining. Numbered pages come
 * either directly or through a concurrent page walker, and each item passes through the
 * overridable Customize hook. Single items are looked up by slug, and the first result is taken.
 */
global using System.Collections.Immutable;
global using System.Data;
global using System.Net.Http;
global using EvleNix.Data.DotFileExchange.Json;
using System.Runtime.CompilerServices;
namespace UniversalMigrator.Connectivity.ClioGrow;

/// <summary>
/// The base for all API endpoint classes.
/// This type is stateless.
/// </summary>
public abstract class Endpoint : DisplayClass
{
  /// <summary>
  /// Supplies the host, authenticated builder and default sender for every JSON read; required, so
  /// it must be set when the endpoint is created.
  /// </summary>
  public required ApiClient ApiClient { get; init; }

  protected IAsyncEnumerable<TimelineEntryJson> ListTimelineEntriesAsync
    (string Fragment, SlugJson Parent, [EnumeratorCancellation] CancellationToken Token = default)
  {
    // Entries are keyed by the runtime type of their wrapped object plus its id; entries with no
    // object at all share the key (null, null), so only the first of them survives.
    IAsyncEnumerable<TimelineEntryJson> Entries =
      ListTimelineEntriesInternalAsync
      (Fragment, Parent, Token)
      .DistinctBy(x =>
      {
        object? Obj = x.GetObj();
        Type? T = Obj?.GetType();
        // The client's records carry a numeric id (IHasId<long>), not a text one: without it every
        // entry of one type would share the key and only the first would be kept.
        object? Id = (Obj as IHasId)?.Id ?? (object?)(Obj as IHasId<long>)?.Id;
        return (T, Id);
      });
    return Entries;
  }
  protected async IAsyncEnumerable<TimelineEntryJson> ListTimelineEntriesInternalAsync
    (string Fragment, SlugJson Parent, [EnumeratorCancellation] CancellationToken Token = default)
  {
    // A null Position marks the first request, and Remaining starts at its maximum so the loop
    // runs at least once. A null Remaining (missing meta) also ends the loop, because lifted
    // comparisons with null are false.
    long? Position = null;
    long? Remaining = long.MaxValue;
    while (Remaining > 0L)
    {
      string Frag = Fragment;
      // The cursor is appended only when positive, so the first request uses the bare fragment.
      if (Position > 0L) Frag += Request.PositionFragment + Position;
      TimelineEntryResponseJson? TimeThenTimeline = await GetJsonAsync<TimelineEntryResponseJson>(Frag, Token);
      // Upcoming entries are yielded once; later cursor pages carry only past entries.
      if (Position == null) // On first position, get upcoming dates.
      {
        foreach (TimelineEntryJson Current in (TimeThenTimeline?.Upcoming_Timeline).EmptyIfNull())
        {
          // The record is copied with Parent set, so every entry knows which owner it was listed
          // under.
          yield return Current with
          {
            Parent = Parent
          };
        }
      }
      foreach (TimelineEntryJson Current in (TimeThenTimeline?.Past_Timeline).EmptyIfNull())
      {
        yield return Current with
        {
          Parent = Parent
        };
      }
      Remaining = TimeThenTimeline?.Meta?.Past_Timeline?.Remaining_Items_Count;
      Position = TimeThenTimeline?.Meta?.Past_Timeline?.Last_Item_Key;
      TimeThenTimeline = null;
    }
  }

  protected async IAsyncEnumerable<T> ListAllAsync<T>
    (string Fragment, [EnumeratorCancellation] CancellationToken Token = default)
  {
    ImmutableArray<T> Items = (await GetJsonAsync<ResponseJson>(Fragment, Token)).ToImmutableArray<T>();
    foreach (T Item in Items)
    {
      yield return Item;
    }
  }

  protected ConcurrentPageWalker<long, T> GetPageWalker<T>(string Fragment) where T : DisplayRecord
  {
    ConcurrentPageWalker<long, T> Walker = new()
    {
      GetPageAsync = async Request =>
      {
        ImmutableArray<T> Values = await GetPageAsync<T>(Fragment, Request.Page, Request.Token);
        return new GetPageResponse<T> { Values = Values };
      }
    };
    return Walker;
  }

  protected async Task<ImmutableArray<T>> GetPageAsync<T>(string Fragment, long Page, CancellationToken Token = default)
    where T : DisplayRecord
  {
    // Callers count pages from zero while the request uses the next number: walker page 0 asks for
    // page 1.
    long Next = Page + 1;
    string Frag = $"{Fragment}{Request.PageFragment}{Next}";
    ImmutableArray<T> Items = (await GetJsonAsync<ResponseJson>(Frag, Token)).ToImmutableArray<T>();
    Items = Customize(Items);
    return Items;
  }
  /// <summary>
  /// Each item is passed to the single-item overload, so subclasses usually override that one to
  /// adjust records.
  /// </summary>
  protected virtual ImmutableArray<T> Customize<T>(ImmutableArray<T> Input)
  {
    return Input.Select(x => Customize(x)).ToImmutableArray();
  }
  protected virtual T Customize<T>(T Input)
  {
    return Input;
  }

  protected async Task<T?> GetJsonItemAsync<T>(string Fragment, string? Slug, CancellationToken Token = default)
  {
    T? Value = default;
    // A blank slug returns default without sending any request.
    if (Slug.IsNotBlank())
    {
      string Frag = Fragment + Constants.SlugFragment + Slug;
      Value = await GetJsonItemAsync<T>(Frag, Token);
    }
    return Value;
  }
  protected async Task<T?> GetJsonItemAsync<T>(string Fragment, CancellationToken Token = default)
  {
    return (await GetJsonAsync<ResponseJson>(Fragment, Token)).FirstOrDefault<T>();
  }

  public async Task<T> GetJsonAsync<T>(string Fragment, CancellationToken Token)
  {
    string Endpoint = ApiClient.Shard.WebHost.AbsoluteUri(Fragment);
    IHttpRequestMessageBuilder Builder = ApiClient
      .AuthenticatedBuilder
      .AcceptOnlyJson()
      .Uri(Endpoint);
    HttpResponseMessage Response = await GetResponseAsync(ApiClient.DefaultSender, Builder, Token);
    T Value = await Response.ReadAsJsonAsync<T>(ConfiguredJsonSerializers.Default, Token);
    return Value;
  }
  protected async Task<TemporaryFile> GetFileAsync
    (IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Builder, string Uri, CancellationToken Token)
  {
    // The response variable is named Guid; its body is saved to a temporary file only on success.
    HttpResponseMessage Guid = await GetResponseAsync(Sender, Builder, Uri, Token);
    TemporaryFile File = await Guid.ReadSuccessAsTemporaryFileAsync(Token);
    return File;
  }
  protected Task<HttpResponseMessage> GetResponseAsync(
    IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Builder, string Uri, CancellationToken Token)
  {
    // Forces a GET and sets the target URI on the supplied builder before sending.
    IHttpRequestMessageBuilder Message = Builder.HttpGet().Uri(Uri);
    return GetResponseAsync(Sender, Message, Token);
  }
  protected async Task<HttpResponseMessage> GetResponseAsync
    (IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, CancellationToken Token)
  {
    HttpResponseMessage Response = await Sender.SendAsync(Message, Token);
    return Response;
  }
}
