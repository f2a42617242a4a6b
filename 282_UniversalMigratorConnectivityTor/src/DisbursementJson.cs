/*
 * Deserializes disbursement rows by binding the inherited Id to the disbursement key column.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public record DisbursementJson : AuditBaseJson
{
	[JsonPropertyName("curo_disbursementid")]
	public override string? Id { get => base.Id; init => base.Id = value; }

	/// <summary>
	/// Has no JsonPropertyName, so it binds only to a JSON key matching its own name under the
	/// active serializer options.
	/// </summary>
	public string? Invoice_Id { get; init; }


	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}
}
