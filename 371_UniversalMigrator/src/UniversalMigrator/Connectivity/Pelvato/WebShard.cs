/*
 * Defines a fixed set of six shards, each wrapping a web host made from one label. The static
 * constructor assigns all six get-only properties together, so every one is set before any of them
 * is first read and none can change afterwards.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Pelvato;

public record Shard : DisplayRecord
{
    public required ShardHost WebHost { get; init; }

    /// <summary>
    /// Appends the host name to whatever the base builder returns, so each shard's display shows
    /// its own host.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(WebHost.HostName);
}

public static class Shards
{
    public static Shard NA { get; }
    static Shards()
    {
        NA = new()
        {
            WebHost = ShardHosts.CreateHttps("ny74oitajz")
        };
        AU = new()
        {
            WebHost = ShardHosts.CreateHttps("o0wlr6y29n")
        };
        EU = new()
        {
            WebHost = ShardHosts.CreateHttps("yo4dii20hf")
        };
        NA_QA = new()
        {
            WebHost = ShardHosts.CreateHttps("kujyz4ahg0")
        };
        AU_QA = new()
        {
            WebHost = ShardHosts.CreateHttps("qrtik37pb7")
        };
        EU_QA = new()
        {
            WebHost = ShardHosts.CreateHttps("iysd64q7m0")
        };
    }
    public static Shard EU { get; }
    public static Shard AU { get; }
    public static Shard NA_QA { get; }
    public static Shard EU_QA { get; }
    public static Shard AU_QA { get; }
}
