/*
 * Holds a case's fields as nullable, init-only properties, including court case name and number
 * plus DoI and statute dates. It supports the ICreated and IModified timestamps and adds CaseName
 * to the debugger display.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CasePeer;

public record CaseJsonAttributes : JsonRecord, ICreated, IModified
{
	public string? CaseName { get; init; }
	public DateTimeOffset? DoI { get; init; }
	public DateTimeOffset? StatuteDate { get; init; }
	public string? Court_Case_Name { get; init; }
	public string? Court_Case_Number { get; init; }
	public DateTimeOffset? Created { get; init; }
	public DateTimeOffset? Modified { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(CaseName);
}
