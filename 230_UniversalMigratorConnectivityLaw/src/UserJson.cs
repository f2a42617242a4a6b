/*
 * Holds one user as read from JSON, mapping each snake_case key to a property with matching
 * spelling. Uuid and both name parts are non-nullable strings, while phone, timezone name, rate,
 * role, avatar and email may be null. Timezone_Offset, Role_Id and both flags are plain values, so
 * a missing key yields zero or false rather than null.
 */
#nullable enable
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawcus;

public record UserJson : JsonBase<long>
{
	[JsonPropertyName("uuid")]
	public string Uuid { get; init; }

	[JsonPropertyName("first_name")]
	public string First_Name { get; init; }

	[JsonPropertyName("last_name")]
	public string Last_Name { get; init; }

	[JsonPropertyName("phone")]
	public string? Phone { get; init; }

	[JsonPropertyName("timezone_name")]
	public string? Timezone_Name { get; init; }

	[JsonPropertyName("timezone_offset")]
	public long Timezone_Offset { get; init; }

	[JsonPropertyName("rate")]
	public decimal? Rate { get; init; }

	[JsonPropertyName("role")]
	public string? Role { get; init; }

	[JsonPropertyName("role_id")]
	public long Role_Id { get; init; }

	[JsonPropertyName("avatar")]
	public string? Avatar { get; init; }

	[JsonPropertyName("email")]
	public string? Email { get; init; }

	[JsonPropertyName("is_inactive")]
	public bool Is_Inactive { get; init; }

	[JsonPropertyName("is_nylas")]
	public bool Is_Nylas { get; init; }

	/// <summary>
	/// The debugger text shows the first and last name as data and appends the email, which may be
	/// null.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(First_Name, Last_Name)
			.Postfix.Add(Email);
	}
}
