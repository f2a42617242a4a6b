using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Authentication.OAuth;

/// <summary>
/// An OAuth client registered with Clio on one shard.
/// </summary>
public record Application : DisplayRecord
{
    public string? Name { get; init; }

    public Shard? Shard { get; init; }

    public string? Key { get; init; }

    public string? Secret { get; init; }

    /// <summary>
    /// The redirect URIs registered for the client; the first is used when none is named.
    /// </summary>
    public ImmutableArray<string> RedirectUris { get; init; } = [];

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Shard?.HostName)
        .Id.Add(Key)
        .Data.Add(Name);
}
