/*
 * Record pairing a practice area with staff assignments of untyped shape.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik;  

public record MatterListJsonCaseType : JsonRecord<string>
{
	public required object StaffAssignments { get; init; }

	public required string PracticeArea { get; init; }
}
