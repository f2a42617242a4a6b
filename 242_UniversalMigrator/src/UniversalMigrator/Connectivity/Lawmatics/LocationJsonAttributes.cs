/*
 * Holds a location's name and address as JSON attributes, and shows the name when the record is
 * viewed in the debugger.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Lawmatics;

[SuppressMessage("ReSharper", "PropertyCanBeMadeInitOnly.Global")]
[SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
public record LocationJsonAttributes : JsonAttributes
{
	public string? Name { get; init; }

	public string? Address { get; init; }

	/// <summary>
	/// Takes the base display and appends only Name to its Data; Address does not appear in the
	/// display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
		           .Data.Add(Name);
	}
}
