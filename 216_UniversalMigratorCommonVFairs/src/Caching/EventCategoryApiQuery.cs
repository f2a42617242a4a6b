/*
 * Yields each event category from a single EventCategories list call, acting as the category
 * source for the ApiQuery base.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Connectivity.VFairs;
namespace UniversalMigrator.Common.VFairs.Caching;
public class EventCategoryApiQuery : ApiQuery<EventCategoryJson>
{
	protected override async IAsyncEnumerable<EventCategoryJson> GetValuesAsync(
		ApiClient ApiClient,
		GetCurrentUserJson User,
		[System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token)
	{
		// The whole list is awaited at once, then yielded item by item.
		foreach (EventCategoryJson EventCategory
			in (await ApiClient.EventCategories.ListAsync(Token).DefaultAwait())!.Value)
		{
			yield return EventCategory;
		}
	}
}
