/*
 * Links a system user to a team by their ids, reading the membership's own Id from
 * "teammembershipid".
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public record TeamMemberBaseJson : JsonBase
{
	[JsonPropertyName("teammembershipid")]
	public override string? Id { get; init; }

	public string? SystemUserId { get; init; }
	public string? TeamId { get; init; }
}
