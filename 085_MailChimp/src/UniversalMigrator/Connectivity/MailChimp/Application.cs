/*
 * An immutable record holding one OAuth client registration, meaning its client key, secret and
 * redirect URI, together with the shard whose auth host serves it.
 */
namespace UniversalMigrator.Connectivity.MailChimp;

public record Application : DisplayRecord
{
    public required Shard Shard { get; init; }
    public required string Name { get; init; }
    public required string Key { get; init; }
    public required string Secret { get; init; }
    public required string RedirectUri { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger view shows the auth host, key, name and redirect URI, and leaves the secret
        // out.
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Shard.AuthHost).Id.Add(Key).Data.Add(Name).Postfix.Add(RedirectUri);
    }
}
