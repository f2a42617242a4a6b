/*
 * Deserializes credit allocation rows by binding the inherited Id to this table's key column, and
 * inherits any other fields from AuditBaseJson.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public record CreditAllocationJson : AuditBaseJson
{
	[JsonPropertyName("curo_creditapplicationid")]
	public override string? Id { get => base.Id; init => base.Id = value; }


	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}
}
