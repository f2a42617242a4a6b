/*
 * Holds the name, key, secret, redirect URI and Shard of one OAuth application. Its debugger
 * display shows Name, with the shard's name as a suffix.
 */
namespace UniversalMigrator.Connectivity.Quickbooks;

public record Application : DisplayRecord
{
    public required string Name { get; init; }
    public required string Key { get; init; }
    public required string Secret { get; init; }
    public required Shard Shard { get; init; }
    public required string RedirectUri { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(Shard.Name);
    }
}
