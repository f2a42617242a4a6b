/*
 * Defines named API endpoints and resolves a URI string to one of them. Shards holds the two known
 * shards, and TryParse returns the shard whose Uri text matches the input, or an "Other" shard
 * that wraps an unrecognised address.
 */
using System;
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Connectivity.Galnonix;

public record Shard : DisplayRecord
{
    public required string Name { get; init; }
    public required string Uri { get; init; }
    
    /// <summary>
    /// Adds the endpoint address to whatever the base record shows in the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Uri);
}

public static class Shards
{
    public static Shard NorthAmerica { get; } = new Shard { Name = "North America", Uri = "https://api.galnonix.com" };
    public static Shard Europe { get; } = new Shard { Name = "Europe", Uri = "https://eu.api.galnonix.com" };
    
    public static ImmutableList<Shard> All { get; }
        = ImmutableList.Create([NorthAmerica, Europe]);
    
    public static Shard? TryParse(string? Uri)
    {
        return Uri.Parse().AsUri().TryGetValue(default(System.Uri)) is not null ? All
                .Where(x => x.Uri.AsText().Equals(Uri))
                .FirstOrDefault() ?? new Shard { Name = "Other", Uri = Uri ?? "None" } :
            null;
    }
}
