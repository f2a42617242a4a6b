namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// Represents an Alfresco shard server.
/// </summary>
public record Shard : DisplayRecord
{
	/// <summary>
	/// Gets the Alfresco shard name.
	/// </summary>
	public required string Name { get; init; }
	/// <summary>
	/// Gets the Alfresco shard server API host.
	/// </summary>
	/// <example>
	/// For example, <c>https://demo.gateway.alfresco.com/alfresco</c>.
	/// </example>
	public required ShardHost ApiHost { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Name)
			.Postfix.Add(this.ApiHost.HostName);
}
