/*
 * Immutable result of the time calculator: duration, hourly rate and total, with a compact
 * debugger display and a hand-written record string.
 */
namespace UniversalMigrator.Storage;

public record TimeActivityCalulation : DisplayRecord
{
	public TimeSpan Duration { get; init; }
	public decimal HourlyRate { get; init; }
	public decimal Total { get; init; }
	/// <summary>
	/// Shows one token such as 01:30:00@40=60, using the default TimeSpan and decimal formats.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add($"{Duration}@{HourlyRate}={Total}");

	#region Debugger Display ToString()
	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append("TimeActivityCalulation { ");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Lays out members as the expense result does; returning true makes ToString add a space
	/// before the closing brace.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append("Duration = ");
		builder.Append(Duration.ToString());
		builder.Append(", HourlyRate = ");
		builder.Append(HourlyRate.ToString());
		builder.Append(", Total = ");
		builder.Append(Total.ToString());
		return true;
	}
	#endregion
}
