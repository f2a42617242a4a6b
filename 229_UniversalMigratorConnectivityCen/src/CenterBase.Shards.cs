/*
 * Describes an API shard as a name plus an HTTPS host, and turns host or URL text into one.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.CenterBase;

public record Shard : DisplayRecord
{
    public required string Name { get; init; }
    public required ShardHost ApiHost { get; init; }
    
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Postfix.Add(ApiHost.HostName);
}

public static class Shards
{
    /// <summary>
    /// Used when no other shard is given.
    /// </summary>
    public static Shard Default { get; } = new() { Name = "api", ApiHost = ShardHosts.CreateHttps("api.elation.com") };

    public static Shard TryParse(string HostOrUrl)
    {
        Shard? Result = null;
        // The text is tried as-is first and then with "//" in front, so text without a scheme gets
        // a second chance to parse. The first attempt with a non-blank host wins.
        foreach (var Location in new[] { HostOrUrl, $"//{HostOrUrl}" })
            if (Uri.TryCreate(Location, UriKind.Absolute, out var ParsedHost))
            {
                var HostName = ParsedHost.Host;
                if (HostName != null && HostName.IsNotBlank())
                {
                    // Only the host is kept, so any scheme, port or path in the input is dropped
                    // and the shard always uses HTTPS. If neither attempt yields a host, the
                    // method returns null.
                    Result = new() { Name = HostName, ApiHost = ShardHosts.CreateHttps(HostName) };
                    break;
                }
            }
        return Result;
    }
}
