/*
 * Row shape for a time-entry template: its key column feeds the base Id, and its name and
 * description bind by JSON field name.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public record TimeActivityTemplateJson : AuditBaseJson
{
	[JsonPropertyName("curo_timeentrytypeid")]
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

	[JsonPropertyName("curo_name")]
	public string? Subject { get; init; }

	[JsonPropertyName("curo_description")]
	public string? Description { get; init; }

	/// <summary>
	/// Appends Subject so the template's name appears in the debugger display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);
	}
}
