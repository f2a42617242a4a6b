/*
 * Record holding one user-defined case value: its Data string, element and pick-list ids, and the
 * element's type record.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik;  

public record UserCaseDatum : JsonRecord<string>
{
	public required string PickListId { get; init; }

	public required object Name { get; init; }

	public required string SimplifiedUserElementId { get; init; }

	public required UserDefinedCaseElement UserDefinedCaseElement { get; init; }

	public required string UserElementId { get; init; }

	public required string Data { get; init; }

	/// <summary>
	/// Debugger text shows the Data string after the base display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).
		Data.Add(Data);
}
