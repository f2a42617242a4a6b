/*
 * JSON record with a UserMsg string that its debugger display appends after the base record's
 * data.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record MetaJson : JsonRecord
{
	public string UserMsg { get; init; }
	
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
		.GetDebuggerDisplayBuilder(Builder)
		.Data
			.Add(UserMsg);
}
