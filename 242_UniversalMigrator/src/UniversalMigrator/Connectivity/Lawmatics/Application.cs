/*
 * Holds the registration data of one OAuth application on a shard (name, key, secret and redirect
 * URI) and shapes how it appears in the debugger.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record Application : DisplayRecord
{
    public required Shard Shard { get; init; }
    
    public required string Name { get; init; } 
        
    public required string Key { get; init; }
    
    public required string Secret { get; init; }
    
    public required string RedirectUri { get; init; }
    
    /// <summary>
    /// The debugger text shows the API host, key, name and redirect URI; the Secret is left out.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Shard.Api.HostName)
            .Id.Add(Key)
            .Data.Add(Name)
            .Postfix.Add(RedirectUri);
}
