/*
 * Connection settings for one named shard: Cognito client, user pool and region, plus separate web
 * and API hosts. Every member is required, so a Shard cannot be created without all of them; the
 * debugger display shows only Name.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace;
public record Shard : DisplayRecord
{
	public required string Name { get; init; }
	public required string Cognito_ClientId { get; init; }
	public required string Cognito_UserPoolId { get; init; }
	public required string Cognito_Region { get; init; }
	public required ShardHost WebHost { get; init; }
	public required ShardHost ApiHost { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
