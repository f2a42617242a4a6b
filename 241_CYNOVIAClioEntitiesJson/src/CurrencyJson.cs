/*
 * Immutable currency record keyed by a long Id whose debugger text adds Code to the Data section
 * and Sign to the Postfix section after the base output.
 */
using System.Diagnostics;

namespace CYNOVIA.Clio.Entities.Json;
[DebuggerDisplay("{Id} {GetDebuggerDisplay(), nq}")]
public record CurrencyJson : JsonBase<long, CurrencyJson>
{
	public string? Code { get; init; }

	public string? Sign { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Code)
		.Postfix.Add(Sign);
}
