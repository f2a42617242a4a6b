/*
 * PostTokenEndpoint posts to contextinfo and caches the returned form digest until shortly before
 * its stated timeout. Concurrent callers share one refresh through an async lock. The records map
 * a paged response's NextHref and Row fields, and the extensions classify a stream item by the
 * text of its content type.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Sharepoint;
using Nito.AsyncEx;

namespace UniversalMigrator.Connectivity.Sharepoint.Endpoints;

using System.IO;
using Connectors;
using Search;

public class PostTokenEndpoint : Endpoint
{
  protected AsyncLock Lock { get; } = new();
  /// <summary>
  /// Pairs the expiry time with the digest. Each refresh replaces the whole tuple instead of
  /// changing it.
  /// </summary>
  Tuple<DateTimeOffset, PostTokenJson>? Cache;

  public async Task<PostTokenJson?> GetAsync(CancellationToken Token = default)
  {
    // Checked once without the lock for the common fresh case. It is checked again under the lock
    // so that callers queued behind a refresh reuse its result instead of posting again.
    if (Cache is null || DateTimeOffset.Now > Cache.Item1)
    {
      using (await Lock.LockAsync(Token).DefaultAwait())
      {
        if (Cache is null || DateTimeOffset.Now > Cache.Item1)
        {
          await RefreshAsync(Token).DefaultAwait();
        }
      }
    }
    // If a refresh returned null, the earlier cached digest is returned even when expired, or null
    // when nothing was ever cached.
    var Value = Volatile.Read(ref Cache)?.Item2;
    return Value;
  }

  /// <summary>
  /// Posts without taking Lock, so a direct call can overlap a refresh started by GetAsync.
  /// </summary>
  public async Task<PostTokenJson?> RefreshAsync(CancellationToken Token = default)
  {
    var Uri = AbsoluteUri($"contextinfo");
    var Builder = ApiClient.AuthenticatedBuilder.HttpPost().Uri(Uri).AcceptJson();
    var Object = await AcceptJsonAsync<PostTokenJson>(Builder, Token).DefaultAwait();
    if (Object is not null)
    {
      // With FormDigestTimeoutSeconds of 1800, the cache expires 1800 seconds from now minus
      // TimeSpans.OneMinute.
      var Expiration = (DateTimeOffset.Now + TimeSpan.FromSeconds(Object.FormDigestTimeoutSeconds)).Subtract(TimeSpans.OneMinute);
      Cache = Tuple.Create(Expiration, Object);
    }
    return Object;
  }
}

record StreamResponseJson : DisplayRecord
{
  [JsonPropertyName("NextHref")]
  public string? Page_Next { get; init; }
}

record StreamResponseJson<TJson> : StreamResponseJson
{
  [JsonPropertyName("Row")]
  public ImmutableArray<TJson>? Data { get; init; }
}

public static class StreamItemJsonExtensions
{
  /// <summary>
  /// Case-sensitive exact match. A null item or null ContentType yields false.
  /// </summary>
  public static bool IsFolder(this StreamItemJson? This) => This?.ContentType?.AsText()?.Equals("Folder") ?? false;
  public static bool IsFile(this StreamItemJson? This) => This?.ContentType?.AsText()?.Equals("File") ?? false;
}
