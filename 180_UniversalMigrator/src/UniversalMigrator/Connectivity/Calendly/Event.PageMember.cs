/*
 * Maps a Calendly page member's name, uuid and nested profile from JSON; its debugger display adds
 * only Name to the base display.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Calendly;

public record EventJsonPageMember : JsonBase
{
	[JsonPropertyName("name")]
	public string Name { get; init; }

	[JsonPropertyName("uuid")]
	public string Uuid { get; init; }

	[JsonPropertyName("profile")]
	public EventJsonPageMemberProfile Profile { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	}
}
