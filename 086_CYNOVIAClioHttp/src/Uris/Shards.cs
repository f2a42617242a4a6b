/*
 * Lists the known regional shards and maps a URI string, a Uri or a host name to one of them by
 * matching HostName.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;

namespace CYNOVIA.Clio.Http.Uris;

public static class Shards
{
  public static Shard NA { get; } = new() { HostName = "app.clio.com" };
  public static Shard EU { get; } = new() { HostName = "eu.app.clio.com" };
  public static Shard CA { get; } = new() { HostName = "ca.app.clio.com" };
  public static Shard AU { get; } = new() { HostName = "au.app.clio.com" };
  /// <summary>
  /// This has an empty HostName and is not part of All, so lookups never return it.
  /// </summary>
  public static Shard None { get; } = new();
  public static ImmutableList<Shard> All { get; } = [NA, EU, CA, AU];

  public static Shard FromUri(String? Uri)
    => FromUri(Uri?.Parse().AsUri().TryGetValue());

  public static Shard FromUri(Uri? Uri) => FromHostName(Uri?.Host);
  public static Shard FromHostName(String? HostName)
  {
    var HN = HostName.AsText();
    // When no shard matches, FirstOrDefault returns null, not None.
    return All.Where(x => HN.Equals(x.HostName)).FirstOrDefault();
  }
}
