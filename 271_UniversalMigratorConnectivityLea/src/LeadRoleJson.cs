/*
 * Lead role as read from JSON, with its priority order, name, and default and owner flags. The
 * role name is added to the debugger display.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record LeadRoleJson : JsonRecord<long>
{
	/// <summary>
	/// Maps the JSON key LeadRoleId onto the inherited Id.
	/// </summary>
	[JsonPropertyName("LeadRoleId")]
				public override long Id { get; init; }
				public long PriorityOrder { get; init => field = value; }

	public string RoleName { get; init => field = value; }

	public bool IsDefault { get; init => field = value; }

	public bool IsOwner { get; init => field = value; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(RoleName);
}
