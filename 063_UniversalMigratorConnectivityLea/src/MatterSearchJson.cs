/*
 * Immutable record of matter fields set only through init accessors, with every string defaulting
 * to empty, every flag to false and DeleteCode to zero, so an instance built without them holds no
 * null strings. It overrides the inherited debugger-display builder to give a short summary of the
 * matter.
 */
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Leap;

[DebuggerDisplay (DebuggerDisplayString), SuppressMessage ("Maintainability", "CA1515: Consider making public types internal")]
[SuppressMessage ("Maintainability", "CA1852: Seal internal types")]
public record MatterSearchJson : DisplayRecord {
	public string MatterId { get; init; } = "";
	public string FirmId { get; init; } = "";
	public string ActingUserId { get; init; } = "";
	public string AssistingUserId { get; init; } = "";
	public string CreditUserId { get; init; } = "";
	public string ResponsibleUserId { get; init; } = "";
	public string FileNumber { get; init; } = "";
	public string CustomDesc { get; init; } = "";
	public string FirstDesc { get; init; } = "";
	public string FirstDescLong { get; init; } = "";
	public string SecondDesc { get; init; } = "";
	public bool IsCurrent { get; init; } = false;
	public bool IsArchived { get; init; } = false;
	public string MatterStatus { get; init; } = "";
	public string StaffInitials { get; init; } = "";
	public string State { get; init; } = "";
	public string ArchiveNumber { get; init; } = "";
	public string MatterType { get; init; } = "";
	/// <summary>
	/// Unlike the practice-area records, a nonzero DeleteCode here is not shown as a deleted status
	/// in the debugger display.
	/// </summary>
	public long DeleteCode { get; init; } = 0;
	public bool Accessible { get; init; } = false;

	/// <summary>
	/// Builds on the base builder's output, putting MatterId in the id section and FileNumber and
	/// CustomDesc together in the data section.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder (Builder)
		.Id.Add (MatterId)
		.Data.Add ([FileNumber, CustomDesc]);
}
