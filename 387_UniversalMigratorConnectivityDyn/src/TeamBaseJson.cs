/*
 * Maps a team, reading the shared Id from "teamid" and adding the team name to the debugger
 * display after the base audit data.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public record TeamBaseJson : AuditBaseJson
{
	[JsonPropertyName("teamid")]
	public override string? Id { get; init; }

	public string? Name { get; init; }
	public string? Description { get; init; }
	public string? EmailAddress { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder: Builder).Data.Add(
			Name.AsText());
	}
}
