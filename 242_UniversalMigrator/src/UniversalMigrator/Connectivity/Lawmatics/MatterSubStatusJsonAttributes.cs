/*
 * Holds a sub-status's name and its matter status as attributes.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record MatterSubStatusJsonAttributes : JsonAttributes
{
	public string? Name { get; init; }

	public MatterJsonStatus Status { get; init; }

	/// <summary>
	/// Adds Name to the Data section and Status to the Status section, after the base entries.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Status.Add(Status);
}
