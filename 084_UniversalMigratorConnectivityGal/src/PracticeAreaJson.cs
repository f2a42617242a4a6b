/*
 * Carries one practice area as required init-only values and shows its name, then its status, in
 * the debugger display built by the base record.
 */
using static System.String;

namespace UniversalMigrator.Connectivity.Galnonix;

public record PracticeAreaJson : JsonBase
{
	public required string Name { get; init; } = Empty;
	public required string Description { get; init; } = Empty;
	public required bool Billable { get; init; }
	public required long ExtraFlags { get; init; }
	public required DateTimeOffset Modified { get; init; }
	public required long Status { get; init; }
	public required string TransactionLevyType { get; init; } = Empty;
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data
		.Add(Name).Status
		.Add(Status);

	/// <summary>
	/// Callers must still set every required member; this only starts the strings empty.
	/// </summary>
	public PracticeAreaJson() => (Name, Description, TransactionLevyType) = (Empty, Empty, Empty);
}
