namespace UniversalMigrator.Connectivity.MailChimp;

/// <summary>
/// A region of the service: the host that signs users in and tells each account's data center.
/// </summary>
public record Shard : DisplayRecord
{
    public required string Name { get; init; }
    public required ShardHost AuthHost { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(AuthHost.HostName);
    }
}

public static class Shards
{
    public static Shard NA { get; } = new()
    {
        Name = "NA",
        AuthHost = ShardHosts.CreateHttps("login.mailchimp.com"),
    };
}
