/*
 * Streams the document categories that the API client returns, one at a time, as an async sequence
 * for the caching layer.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

public class DocumentCategoryApiQuery : ApiQuery<DocumentCategoryJson>
{
	protected override async IAsyncEnumerable<DocumentCategoryJson> GetValuesAsync(ApiClient ApiClient, UserJson User, [EnumeratorCancellation] CancellationToken Token)
	{
		// The whole list is awaited in one call before the first item is yielded, and the token
		// cancels that call.
		foreach (DocumentCategoryJson? item in (await ApiClient.DocumentCategory.GetAsync(Token).DefaultAwait()).EmptyIfNull())
		{
			yield return item;
		}
	}
}
