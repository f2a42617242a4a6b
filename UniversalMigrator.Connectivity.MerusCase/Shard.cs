namespace UniversalMigrator.Connectivity.MerusCase;

/// <summary>
/// The server of one firm's account: its host name, and the scheme its requests use.
/// </summary>
public record Shard : DisplayRecord
{
	public required string HostName { get; init; }

	public string Scheme { get; init; } = Uri.UriSchemeHttps;

	public ShardHost Host => ShardHosts.Create(Scheme, HostName);

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(HostName);
}
