namespace UniversalMigrator.Connectivity.PracticePanther;

/// <summary>
/// Represents information about a specific PracticePanther application.
/// An instance of this type is used when acquiring an API token for use
/// against the API.
/// </summary>
public record Application : DisplayRecord
{
    /// <summary>
    /// Gets the PracticePanther shard the application connects to.
    /// </summary>
    public Shard Shard { get; init; }

    /// <summary>
    /// Gets the name of the application.
    /// </summary>
    public string Name { get; init; }

    /// <summary>
    /// Gets the application (client) identifier.
    /// </summary>
    public string Key { get; init; }

    public string Secret { get; init; }

    public string RedirectUri { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Shard.HostName)
            .Id.Add(Key)
            .Data.Add(Name)
            .Postfix.Add(RedirectUri);

    /// <summary>
    /// Initialises every member to a non-null default so the debugger display and URL building can
    /// read them without null checks.
    /// </summary>
    public Application()
    {
        Shard = Shards.None;
        Name = String.Empty;
        Key = String.Empty;
        Secret = String.Empty;
        RedirectUri = String.Empty;
    }
}
