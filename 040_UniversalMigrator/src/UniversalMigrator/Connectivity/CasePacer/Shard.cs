/*
 * Describes one deployment region by its name and four host endpoints, all of which must be set at
 * construction.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

public record Shard : DisplayRecord
{
	public required string         Name    { get; init; }
	public required ShardHost      RootHost { get; init; }
	public required ShardHost      WebHost { get; init; }
	public required ShardHost      ApiHost { get; init; }
	public required ShardHost      V1Host  { get; init; }


	/// <summary>
	/// Debugger text shows the shard name as data and the API host name as a postfix.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
		return base.GetDebuggerDisplayBuilder(Builder)
				   .Data.Add(Name)
				   .Postfix.Add(ApiHost.HostName);
	}
}
