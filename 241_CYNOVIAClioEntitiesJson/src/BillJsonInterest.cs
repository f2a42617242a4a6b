/*
 * Holds a bill's interest settings and amounts, and shows the interest type plus rate and period
 * in the debugger display.
 */
using System;
using System.Text.Json;

namespace CYNOVIA.Clio.Entities.Json;

public record BillJsonInterest : JsonRecord
{
	#region propreties

	public InterestType Type { get; init; }

	public int Period { get; init; }

	#region Decimals

	public decimal Rate    { get; init; }
	public decimal Balance { get; init; }
	public decimal Total   { get; init; }

	#endregion

	#endregion

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// With Rate 1.5 and Period 30 the data text reads "1.5% every 30 Days"; Rate is printed as
		// stored, with no scaling.
		return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add($"{Rate}% every {Period} Days");
	}
}
