namespace UniversalMigrator.Connectivity.LeapDesktop;

/// <summary>
/// An application registered with the service on one shard: its key and secret sign requests in,
/// and its redirect address receives the answers of the browser sign-in.
/// </summary>
public record Application : DisplayRecord
{
	public required string Key { get; init; }

	public string Secret { get; init; } = string.Empty;

	public string RedirectUri { get; init; } = string.Empty;

	public required Shard Shard { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(Key)
			.Data.Add(Shard.Name);
}
