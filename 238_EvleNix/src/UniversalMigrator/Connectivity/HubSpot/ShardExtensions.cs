/*
 * Builds a shard's authorization URI from its host name and name; a null shard yields null.
 */
namespace UniversalMigrator.Connectivity.HubSpot;

public static class ShardExtensions
{
  public static string AuthorizationUri(this Shard This)
  {
    var Instance = default(string);

    if(This is not null) Instance = $"https://keys.{This.HostName}/oauth/{This.Name}/v2/authorize";

    return Instance;
  }
}
