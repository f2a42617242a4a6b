/*
 * Exposes two shards created once by the static constructor: None with an empty host name, and NA.
 */
namespace UniversalMigrator.Connectivity.HubSpot;

public static class Shards
{
  public static Shard None
  {
    get;
  }

  public static Shard NA
  {
    get;
  }

  static Shards()
  {
    None = new()
    {
      Name = "None"
    }
    ;

    NA = new()
    {
      Name = "NA",
      HostName = "app.hubspot.com"
    };
  }
}
