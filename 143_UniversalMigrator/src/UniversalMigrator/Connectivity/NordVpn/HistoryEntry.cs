namespace UniversalMigrator.Connectivity.NordVpn;

/// <summary>Represents a single item in the connection history.</summary>
public record HistoryEntry : DisplayRecord {
    /// <summary>Gets the time at which the record is no longer valid.</summary>
    /// <value>The time at which the record is no longer valid.</value>
    public required DateTimeOffset Expires_At { get; init; }
    /// <summary>Gets the server to which a connection was attempted.</summary>
    /// <value>The server to which a connection was attempted.</value>
    public required ServerView Server { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Id.Add(Server.Id)
        .Data.Add(Server.Name)
        .Postfix.AddExpression(Expires_At)
    ;
}
