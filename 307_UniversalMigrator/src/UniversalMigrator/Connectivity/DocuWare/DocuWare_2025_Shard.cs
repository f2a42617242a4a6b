/*
 * Turns a host name or URL into a Shard named after its host, with an HTTPS web host built from
 * that name.
 */
namespace UniversalMigrator.Connectivity.DocuWare;

public record Shard : DisplayRecord
{
    public required string Name { get; init; }

    public required ShardHost WebHost { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Name)
        .Postfix.Add(WebHost.HostName);
}

public static class Shards
{
    public static Shard Parse (string Input)
        => TryParse(Input) ?? throw new UriFormatException("Unknown shard");

    public static Shard? TryParse (string Input)
    {
        Shard? shard = null;

        foreach (var candidate in new[] { Input, $"https://{Input}" })
            if (Uri.TryCreate(candidate, UriKind.Absolute, out var uri)
                && uri.Host is { } host)
            {
                shard = new Shard
                {
                    Name = host,
                    WebHost = ShardHosts.CreateHttps(host),
                };
                break;
            }

        return shard;
    }
}
