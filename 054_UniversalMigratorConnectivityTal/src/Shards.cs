using System;
using System.Linq;
using System.Net.Http;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization.Metadata;
using System.Collections.Immutable;
using System.Net.Http.Json;
using UniversalMigrator.Connectivity;
namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>Defines a cloud shard host name value.</summary>
public record Shard
: DisplayRecord
{
public string HostName { get; init; } = default!;

override public DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
base.GetDebuggerDisplayBuilder(Builder)
    .Data.Add(HostName);
};

/// <summary>Defines the static (shared) properties of the
/// <see cref="Tallerel.Shard"/> type.</summary>
public static class Shards
{
/// <summary>Represents the default host name.</summary>
public static Shard Default { get; }
/// <summary>Represents the globally-shared cloud host name.</summary>
public static Shard Shared { get; }
public static Shard Private { get; }
static Shards()
{
    // Host names carry no scheme; TryParse stores hosts in this same form.
    Shared = new() { HostName = "api.tallerel.com" };
    Private = new() { HostName = "private-shard.example" };
    // Default is the same instance as Shared, so reference comparisons between them hold.
    Default = Shared;
}
public static Shard? TryParse(string? Input) =>
    new[] {
        Input,
        "https://"+Input,
    }.SelectNonNull(
    Input => Uri.TryCreate(Input, UriKind.Absolute, out var result)
        ? new Shard { HostName = result.Host }
        : null).FirstOrDefault();
};
