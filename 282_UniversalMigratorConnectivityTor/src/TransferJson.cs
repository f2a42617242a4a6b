/*
 * Minimal transfer row that binds only its key column onto the base Id, with the debugger display
 * inherited unchanged from AuditBaseJson.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public record TransferJson : AuditBaseJson
{
	[JsonPropertyName("curo_transferid")]
	public override string? Id
	{
		get
		{
			return base.Id;
		}
		init
		{
			base.Id = value;
		}
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}
}
