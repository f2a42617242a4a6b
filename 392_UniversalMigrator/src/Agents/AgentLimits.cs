/*
 * Holds an agent's limit settings as an immutable record and adds them to the debugger text that
 * the base DisplayRecord builds.
 */
using System;
using System.Diagnostics;

using static System.Convert;

namespace UniversalMigrator.Agents;

/// <summary>
/// The debugger text is whatever DisplayBuilder produces for this record.
/// </summary>
[DebuggerDisplay(DebuggerDisplayString,Type = nameof(AgentLimits))]
public record AgentLimits : DisplayRecord
{
    public bool Enabled { get; init; }
	public int? Items_Max { get; init; }
	public bool? Randomize { get; init; }

	/// <summary>
	/// Extends the base builder chain: Items_Max and Randomize are added to the Data section, and
	/// Enabled sets the Status section.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
	   base.GetDebuggerDisplayBuilder(Builder)
	       .Data.AddExpression(Items_Max, nameof(Items_Max))
		   .Data.AddExpression(Randomize, nameof(Randomize))
		   .Status.IsEnabled(Enabled);
}
