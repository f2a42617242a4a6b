/*
 * Maps one Calendly membership entry from JSON, one property per snake_case key, and shapes how
 * that entry appears in the debugger.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Calendly;

public record EventJsonMembership : JsonBase<long>
{
	[JsonPropertyName("enabled")]
	public bool Enabled { get; init; }

	[JsonPropertyName("user_uuid")]
	public string User_uuid { get; init; }

	[JsonPropertyName("name")]
	public string Name { get; init; }

	[JsonPropertyName("email")]
	public string Email { get; init; }

	[JsonPropertyName("avatar_url")]
	public object Avatar_Url { get; init; }

	[JsonPropertyName("avatar_letter")]
	public string Avatar_Letter { get; init; }

	[JsonPropertyName("is_pending")]
	public bool Is_Pending { get; init; }

	/// <summary>
	/// Chains onto the base display, then adds Name as data, Email as the postfix and Enabled as
	/// the status flag.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(Email).Status.IsEnabled(Enabled);
	}
}
