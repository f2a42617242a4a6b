/*
 * Time activity record with Account, Matter and Invoice references typed as JsonBase, plus Cost
 * and Rate sub-records that derive from JsonRecord rather than JsonBase. Each type's debugger
 * display chains onto its base: the activity adds its Description, the cost its Amount, and the
 * rate its Label paired with Amount.
 */
using System;
using System.Net.Http;
using System.Runtime;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeanLaw;

public partial record TimeActivityJson : JsonBase
{
	/// <summary>
	/// Typed only as JsonBase, so these references expose just the base members and none of the
	/// linked record's own fields.
	/// </summary>
	public JsonBase? Account { get; init; }
	public JsonBase? Matter { get; init; }
	public JsonBase? Invoice { get; init; }
	public TimeActivityJsonCost? Cost { get; init; }
	public TimeActivityJsonRate? Rate { get; init; }
	public bool Billable { get; init; }
	public bool Billed { get; init; }
	public TimeActivityJsonBillingType BillingType { get; init; }
	public string? Description { get; init; }
	public string? Note { get; init; }
	public DateTimeOffset Date { get; init; }
	public DateTimeOffset StartTime { get; init; }
	public DateTimeOffset EndTime { get; init; }
	public double Hours { get; init; }
	public double BilledHours { get; init; }
	public DateTimeOffset Created { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder ).Data.Add( Description );
}

public partial record TimeActivityJsonCost : JsonRecord
{
	public decimal Amount { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder ).Data.Add( Amount );
}

public partial record TimeActivityJsonRate : JsonRecord
{
	public string? Label { get; init; }
	public decimal Amount { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder ).Data.AddNameValue( Label, Amount );
}
