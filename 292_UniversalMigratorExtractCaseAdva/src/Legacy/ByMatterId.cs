/*
 * Feeds a base async lookup keyed by MatterId: GetId returns each record's MatterId, and
 * GetValuesAsync streams the values held in the required Cache's ById collection.
 */
using System.Linq;

namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal class ByMatterId<TData, TCache> : AsyncLookup<long, TData>
	where TData		: IHasMatterId
	where TCache	: AsyncDictionary<long, TData, TData>
{
	public required TCache Cache{ protected get; init; }
	protected override long							GetId			(TData				Input	) => Input.MatterId;
	protected override System.Collections.Generic.IAsyncEnumerable<TData>	GetValuesAsync	() => ((System.Collections.Generic.IEnumerable<TData>)Cache.ById.Values).ToAsyncEnumerable();
}
