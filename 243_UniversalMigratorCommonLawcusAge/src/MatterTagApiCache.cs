/*
 * Exposes matter tags from the cached user data; missing data or a null list yields nothing.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class MatterTagApiCache :
	AsyncQuery<TagJson>
{
	public required UserDataApiCache Cache
		{ protected get; init; }

	
	protected override IAsyncEnumerable<TagJson> GetValuesAsync(CancellationToken Token) =>
		(Cache.Value?.Matter_Tags).EmptyIfNull().ToAsyncEnumerable();
}
