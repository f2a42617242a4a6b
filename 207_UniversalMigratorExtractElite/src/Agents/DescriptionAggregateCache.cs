/*
 * Builds one text per parent id from a description cache. GetValuesAsync groups the inner Cache's
 * SafeValues by ParentId, and each group's key becomes the entry id.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

abstract class DescriptionAggregateCache<TCache, TDescription> : AsyncDictionary<long, string, IGrouping<long, TDescription>>
	where TCache : AsyncDictionary<long, TDescription, TDescription>
	where TDescription : EntryDescription
{
	public required TCache Cache { protected get; init; }
	protected override long GetId(IGrouping<long, TDescription> Input)
		=> Input.Key;
	protected override string GetValue(IGrouping<long, TDescription> Input)
		=> Input.OrderBy(x => x.DisplayOrder).Select(x => x.Description).JoinSpace().WithoutDuplicateSpaces();
	protected override IAsyncEnumerable<IGrouping<long, TDescription>> GetValuesAsync()
		=> Cache.SafeValues.GroupBy(x => x.ParentId).ToAsyncEnumerable();
}
