namespace UniversalMigrator.Connectivity.NordVpn;

/// <summary>
/// Contains information about a shard.
/// </summary>
public record Shard : DisplayRecord
{
	/// <summary>
	/// Gets the shard name.
	/// </summary>
	public required string Name { get; init; }

	/// <summary>
	/// Gets the API host.
	/// </summary>
	public required string ApiHost { get; init; }

	/// <summary>
	/// Gets the Web host.
	/// </summary>
	public required string WebHost { get; init; }

	/// <summary>
	/// Gets the WebApi host.
	/// </summary>
	public required string WebApiHost { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name)
			.Postfix.Add(ApiHost);
}
