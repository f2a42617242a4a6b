/*
 * Record holding one required Type string.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik;  

public record UserDefinedCaseElement : JsonRecord<string>
{
	public required string Type { get; init; }

	/// <summary>
	/// Adds Type to the builder's Type section, not to Data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).
		Type.Add(Type);
}
