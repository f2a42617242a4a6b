namespace UniversalMigrator.Connectivity.CasePeer;

/// <summary>
/// An application registered with CasePeer: the key and secret that the token requests send, and
/// the shard it signs in to.
/// </summary>
public record Application : DisplayRecord
{
	public required Shard Shard { get; init; }

	public required string Key { get; init; }

	public required string Secret { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Shard.ApiHost.HostName).Id.Add(Key);
}
