/*
 * Base for caches holding a subset of the raw item cache. Subclasses supply Include, and the
 * values are Cache.SafeValues filtered by it and exposed as an async sequence.
 */
using UniversalMigrator;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public abstract class RawNevApiFilterCache : AsyncDictionary<string, NevJson>
{
	public
			required RawNevApiCache Cache { protected get; init; }

	protected abstract
			bool Include(NevJson Input);

	protected override IEqualityComparer<string>
			GetIdsComparer()
	{
		return EnvIdComparers.StringComparer;
	}

	protected override IAsyncEnumerable<NevJson>
			GetValuesAsync()
	{
		// Where is lazy, so Include runs only when the sequence is enumerated.
		IEnumerable<NevJson> Items = Cache.SafeValues
				.Where(Include);

		return Items.ToAsyncEnumerable();
	}
}
