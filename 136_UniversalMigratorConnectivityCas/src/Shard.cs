namespace UniversalMigrator.Connectivity.CasePeer;

/// <summary>
/// Where one CasePeer site answers: its API host, which serves the web pages too.
/// </summary>
public record Shard : DisplayRecord
{
	public required ShardHost ApiHost { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(ApiHost.HostName);
}
