/*
 * JSON record with a LogMsg string that its debugger display appends after the base record's data.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record ErrorJson : JsonRecord
{
	public string LogMsg { get; init; }
	
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
		.GetDebuggerDisplayBuilder(Builder)
		.Data
			.Add(LogMsg);
}
