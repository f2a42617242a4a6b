/*
 * Groups the API, auth and content host names under one shard name; the debugger display shows the
 * name, then the API host.
 */
using System.Diagnostics.CodeAnalysis;


namespace UniversalMigrator.Connectivity.DropBox;


public record Shard : DisplayRecord
{
    public required string Name { get; init; }

    public required string ApiHost { get; init; }

    public required string AuthHost { get; init; }

    public required string ContentHost { get; init; }


    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Name).Postfix.Add(ApiHost);
}



public static class Shards
{
    /// <summary>
    /// A getter-only static property, so every caller shares this one instance.
    /// </summary>
    public static Shard Default { get; } = new() {
        Name = "DEFAULT",
        ApiHost = "api.dropboxapi.com",
        AuthHost = "meta.dropboxapi.com",
        ContentHost = "content.dropboxapi.com",
    };
}
