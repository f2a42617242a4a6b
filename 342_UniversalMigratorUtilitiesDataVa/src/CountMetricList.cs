namespace UniversalMigrator.Utilities.DataValidation.Agents;

// No part of the repository holds this list; the checks build it from an array of labelled counts
// and hand it to AuditAgent.Bars as its segments.

/// <summary>
/// The labelled counts of one check, in the order they are drawn.
/// </summary>
internal sealed class CountMetricList<T> : List<T>
{
	public CountMetricList(params IEnumerable<T> Items)
		: base(Items)
	{
	}
}
