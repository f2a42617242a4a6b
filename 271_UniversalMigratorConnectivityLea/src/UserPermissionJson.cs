/*
 * A user's permission, with an optional name shown in the debugger display; UserEndpoint ranks
 * users by its Id.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record UserPermissionJson
	: JsonRecord<long>
{
	[JsonPropertyName("name")]
	public String? Name { get; init; } = null;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Name);
}
