/*
 * Distribution settings record, plus string constants for its Mode and numeric bounds for its
 * Rate.
 */
using System.Text.Json.Serialization;
using System.Text.Json;

namespace UpdateFramework.Data;

public record DistributionJson: DisplayRecord
{
	public DistributionJson()
	{
		// A new record starts with Mode None, Rate 0 and Enabled false.
		Mode = DistributionMode.None;
	}
	protected DistributionJson(DistributionJson original)
		: base(original)
	{
		Enabled = original.Enabled;
		Rate = original.Rate;
		Mode = original.Mode;
	}

	public bool Enabled { get; init; }
	/// <summary>
	/// Rate is not clamped here; DistributionRate gives the 0 to 100 range. The debugger display
	/// shows a Rate of 25 as "25%".
	/// </summary>
	public double Rate { get; init; }
	public string Mode { get; init; }

	/// <summary>
	/// Shows Mode as the type, Rate as data, and the Enabled flag as the status.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=>	base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Mode)
			.Data.Add($"{Rate}%")
			.Status.IsEnabled(Enabled);
}

public static class DistributionMode
{
	public static string None { get; } = "None";
	public static string Optional { get; } = "Optional";
	public static string Mandatory { get; } = "Mandatory";
	public static string Mandatory_OLD { get; } = "Manditory";
}

public static class DistributionRate
{
	public static double Min { get; } = 0;
	public static double Max { get; } = 100;
}
