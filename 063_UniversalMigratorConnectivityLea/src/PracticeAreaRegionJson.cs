/*
 * Immutable record for one region entry nested in a practice area's States, holding a matter type
 * id, name, alias map and delete code.
 */
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Leap;

[DebuggerDisplay (DebuggerDisplayString), SuppressMessage ("Maintainability", "CA1515: Consider making public types internal")]
[SuppressMessage ("Maintainability", "CA1852: Seal internal types")]
public record PracticeAreaRegionJson : DisplayRecord {
	public string MatterTypeId { get; init; } = "";
	public string Name { get; init; } = "";
	/// <summary>
	/// Starts as the shared empty dictionary, so lookups on an unset Alias find nothing instead of
	/// failing on null.
	/// </summary>
	public ImmutableDictionary<string, string> Alias { get; init; } = ImmutableDictionary<string, string>.Empty;
	public long DeleteCode { get; init; } = 0;

	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder (Builder)
		.Data.Add (Name)
		.Status.IsDeleted (DeleteCode != 0);
}
