/*
 * Describes a login shard as a name and a host name, builds https service addresses on that host,
 * and offers three fixed shards.
 */
namespace UniversalMigrator.Connectivity.SalesForceBase;

public record Shard : DisplayRecord
{
    public string Name { get; init; } = "";
    public string HostName { get; init; } = "";

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name)
            .Postfix.Add(HostName);
    }
}

public static class ShardExtensions
{
    public static string ShardUri(this Shard This, string Fragment)
    {
        var x = string.Empty;
        if (This is not null)
        {
            // Fragment is appended directly, so it must begin with "/".
            x = @"https://" + This.HostName + Fragment;
        }
        return x;
    }

    public static string LoginUri(this Shard This)
    {
        return This.ShardUri(@"/services/Soap/u/64.0/");
    }
    public static string AuthorizationUri(this Shard This)
    {
        return This.ShardUri(@"/services/oauth2/authorize");
    }
    public static string TokenUri(this Shard This)
    {
        return This.ShardUri(@"/services/oauth2/token");
    }
    public static string UserInfoUri(this Shard This)
    {
        return This.ShardUri(@"/services/oauth2/userinfo");
    }
}

public static class Shards
{
    public static Shard None { get; }
    public static Shard Production { get; }
    public static Shard Staging { get; }

    /// <summary>
    /// The static constructor sets all three shards once, so each property always returns the same
    /// instance.
    /// </summary>
    static Shards()
    {
        None = new Shard { Name = "None" };
        Production = new Shard { Name = "Production", HostName = "login.salesforce.com" };
        Staging = new Shard { Name = "Staging", HostName = "test.salesforce.com" };
    }
}
