/*
 * Factory helpers for the common filter kinds; None yields a filter that contributes no URI
 * parameters.
 */
using System.Runtime.InteropServices;

namespace UniversalMigrator.Connectivity.Egnyte;

public static class FilterRequests
{
	public static FilterRequest None()
	{
		return new();
	}

	public static AggregateFilterRequest Aggregate(params IEnumerable<FilterRequest> Items)
	{
		// The materialized array is wrapped as an immutable array without a further copy.
		return new() {
			Filters = ImmutableCollectionsMarshal.AsImmutableArray(Items.ToArray())
		};
	}

	public static SkipFilterRequest Skip(long Value)
	{
		return new() {
			Value = Value
		};
	}

	public static TakeFilterRequest Take(long Value)
	{
		return new() {
			Value = Value
		};
	}
}
