/*
 * Holds one registered API application's settings: its name, the Shard whose host it uses,
 * redirect URI, key, secret and webhook signing key, all required at creation.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Calendly;


public record ApiApplication() : DisplayRecord
{
    /// <summary>
    /// A with-expression calls this copy constructor; SetsRequiredMembers is valid because it
    /// copies every required property from the original.
    /// </summary>
    [SetsRequiredMembers]
    protected ApiApplication( ApiApplication original ) : base(original)
    {
        Name = original.Name;
        Shard = original.Shard;
        RedirectUri = original.RedirectUri;
        Key = original.Key;
        Secret = original.Secret;
        WebHookSigningKey = original.WebHookSigningKey;
    }

    public required string Name { get; init; }

    public required Shard Shard { get; init; }

    public required string RedirectUri { get; init; }

    public required string Key { get; init; }

    public required string Secret { get; init; }

    public required string WebHookSigningKey { get; init; }

    /// <summary>
    /// Only Name is added to the display data; the key, secret and signing key are not shown.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
