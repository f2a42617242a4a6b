/*
 * Combines child search conditions into one: inverting inverts every child, flattening gathers
 * their single conditions, and the search string joins each child's string with spaces.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using UniversalMigrator.Common;

namespace UniversalMigrator.Connectivity.NetDocuments
{
	public record AggregateSearchCondition : SearchCondition
	{
		public ImmutableList<SearchCondition> Conditions { get; init; } = ImmutableList<SearchCondition>.Empty;

		public override AggregateSearchCondition Invert()
		{
			// The with-copy keeps any other members and only replaces the list with the inverted
			// children.
			return this with { Conditions = ImmutableList<SearchCondition>.Empty.AddRange(Conditions.Select(x => x.Invert())) };
		}

		public override IEnumerable<SingleSearchCondition> GetConditions()
		{
			// Recurses, so nested aggregates flatten to their leaf conditions in list order.
			return Conditions.SelectMany(x => x.GetConditions(), (x, y) => y);
		}

		public override string GetSearchString()
		{
			return Conditions.Select(x => (x.GetSearchString())).JoinSpace();
		}
	}
}
