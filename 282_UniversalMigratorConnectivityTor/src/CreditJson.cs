/*
 * Deserializes credit rows by binding the inherited Id to the credit key column, and its debugger
 * view adds nothing beyond the base.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public record CreditJson : AuditBaseJson
{
	[JsonPropertyName("curo_creditid")]
	public override string? Id { get => base.Id; init => base.Id = value; }


	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}
}
