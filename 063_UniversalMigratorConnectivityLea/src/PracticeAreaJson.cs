/*
 * Immutable record for one practice area, with init-only properties that default to empty strings,
 * zero numbers and empty immutable arrays. Its States array nests PracticeAreaRegionJson records,
 * and its debugger display marks the entry deleted when DeleteCode is nonzero.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Leap;

[DebuggerDisplay (DebuggerDisplayString), SuppressMessage ("Maintainability", "CA1515: Consider making public types internal")]
[SuppressMessage ("Maintainability", "CA1852: Seal internal types")]
public record PracticeAreaJson : DisplayRecord {
	public string Id { get; init; } = "";
	public string Name { get; init; } = "";
	public string ParentId { get; init; } = "";
	public string ShortcutId { get; init; } = "";
	public string CriticalDateSchemeId { get; init; } = "";
	public string Type { get; init; } = "";
	public long DeleteCode { get; init; } = 0;
	public string Path { get; init; } = "";
	public long MatterCategoryId { get; init; } = 0;
	public string MatterCategoryName { get; init; } = "";
	/// <summary>
	/// Starts as an empty array rather than a default ImmutableArray, so reading Length or
	/// enumerating works on an instance that never set it.
	/// </summary>
	public ImmutableArray<string> PrecedentProfiles { get; init; } = [];
	public ImmutableArray<PracticeAreaRegionJson> States { get; init; } = [];

	/// <summary>
	/// A DeleteCode of 0 reads as not deleted, and any other value, such as 1 or -1, reads as
	/// deleted.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder (Builder)
		.Id.Add (Id)
		.Type.Add (Type)
		.Data.Add (Name)
		.Status.IsDeleted (DeleteCode != 0);
}
