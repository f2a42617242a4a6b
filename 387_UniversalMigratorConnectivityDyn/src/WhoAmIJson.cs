/*
 * Record holding one UserId string read from JSON, which its debugger display shows as the
 * record's id.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DynamicsBase;

internal record WhoAmIJson : DisplayRecord
{
	public string UserId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Id.Add(UserId);
	}
}
