/*
 * Role entry inside a user's JSON, based on plain JsonRecord. The flags default to false and the
 * priority order defaults to zero when absent.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record UserRoleJson
	: JsonRecord
{
	[JsonPropertyName("rolename")]
	public String? RoleName { get; init; } = null;

	[JsonPropertyName("is_default")]
	public Boolean IsDefault { get; init; } = false;

	/// <summary>
	/// The JSON key "owns" fills IsOwner.
	/// </summary>
	[JsonPropertyName("owns")]
	public Boolean IsOwner { get; init; } = false;

	[JsonPropertyName("priority_order")]
	public Int64 PriorityOrder { get; init; } = 0;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.RoleName);
}
