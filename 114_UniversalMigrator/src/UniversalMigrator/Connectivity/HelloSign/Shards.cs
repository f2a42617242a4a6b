using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.HelloSign;

/// <summary>
/// Represents a connectivity "shard" - which is a collective hostname of specific web server(s).
/// Note: A shard may also use one or more of these records to further define itself (e.g. <see cref="Shard.ApiHost"/>, <see cref="Shard.AppHost"/>).
/// </summary>
public record Shard : DisplayRecord
{
    public required String Name
    {
        get;
        init;
    }

    public required ShardHost ApiHost
    {
        get;
        init;
    }

    public required ShardHost AppHost
    {
        get;
        init;
    }

    /// <summary>
    /// Only the API host shows in the debugger summary; the app host is left out of it.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name)
                .Postfix.Add(ApiHost.HostName);
    }
}

/// <summary>
/// Holds the known shards as single shared instances, built once when first accessed.
/// </summary>
public static class Shards
{
    /// <summary>
    /// The explicit type is kept on the initializer, so this style suggestion is suppressed.
    /// </summary>
    [SuppressMessage("Style", "IDE0090:Use 'new(...)'", Justification = "We'll be using this more than once later on...")]
    public static Shard NA
    {
        // Both hosts are built with HTTPS, so this shard reaches the API and the web application
        // over secure connections only.
        get;
    } = new Shard()
    {
        Name = Constants.NA,
        ApiHost = ShardHosts.CreateHttps(Constants.API_HOST),
        AppHost = ShardHosts.CreateHttps(Constants.APP_HOST),
    };

}
