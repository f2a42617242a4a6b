/*
 * Holds a time activity's attributes as read from JSON; the debugger display adds only Description
 * to the base text.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record TimeActivityJsonAttributes : JsonAttributes
{
	/// <summary>
	/// Declared non-null, yet it stays null if never set, since null! only silences the compiler.
	/// </summary>
	public string Description { get; init; } = null!;
	public double? Duration { get; init; }
	public double? Duration_Rounded { get; init; }
	public bool Is_Billable { get; init; }
	public bool Is_Flat_Rate { get; init; }
	public long Rate_Cents { get; init; }
	public DateTimeOffset? Started_At { get; init; }
	public DateTimeOffset? Completed_At { get; init; }
	public DateTimeOffset? Running_Since { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Description);
	}
}
