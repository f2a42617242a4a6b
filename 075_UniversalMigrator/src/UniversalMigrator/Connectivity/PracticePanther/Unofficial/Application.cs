/*
 * Record describing a registered application on a shard; string fields default to empty and Shard
 * defaults to Shards.None, so none start null.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record Application : DisplayRecord
{
  public Shard Shard { get; init; } = Shards.None;
  public string Name { get; init; } = string.Empty;
  public string Key { get; init; } = string.Empty;
  public string Secret { get; init; } = string.Empty;
  public string RedirectUri { get; init; } = string.Empty;

  /// <summary>
  /// Shows host name, Key, Name and RedirectUri in the debugger; Secret is never added.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Shard.HostName).Id.Add(Key).Data.Add(Name).Postfix.Add(RedirectUri);
}
